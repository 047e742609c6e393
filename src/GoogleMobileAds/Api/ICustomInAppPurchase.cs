namespace GoogleMobileAds.Api
{
   /// <summary>
   /// Token corresponding to a particular in-app purchase by the user of a developer's app.
   /// This is passed to be processed via the callback as part of a event handler, which should
   /// call the <see cref="RecordResolution"/> method to indicate the state of the
   /// purchase (whether or not for example it's been stored and potentially shared with
   /// an ad provider).
   /// </summary>
   public interface ICustomInAppPurchase
   {
      /// <summary>
      /// Gets product Id.
      /// </summary>
      string ProductId { get; }

      /// <summary>
      /// Records the result of a custom in app purchase. Once a custom in app purchase has been
      /// processed by the client app then this method should be called to if within and/or outside
      /// of the callback to indicate the state of the purchase.
      /// </summary>
      /// <param name="resolution">Resolution.</param>
      void RecordResolution(PurchaseResolutionType resolution);
   } // interface
} // namespace
