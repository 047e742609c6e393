namespace GoogleMobileAds.Api
{
   /// <summary>
   /// Interface for a custom in-app purchase processor intended for use if a developer's app has
   /// is managing its own in-app purchase functionality.
   /// </summary>
   public interface ICustomInAppPurchaseProcessor
   {
      /// <summary>
      /// Process a custom (non-default) in app purchase requested via a Google Mobile Ad within
      /// a developer's app.
      /// </summary>
      /// <param name="purchase">Purchase.</param>
      void ProcessInAppPurchase(ICustomInAppPurchase purchase);
   } // interface
} // namespace
