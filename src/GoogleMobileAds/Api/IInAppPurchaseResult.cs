namespace GoogleMobileAds.Api
{
   /// <summary>
   /// Interface for an in-app purchase result.
   /// </summary>
   public interface IInAppPurchaseResult
   {
      /// <summary>
      /// Gets product identifier.
      /// </summary>
      /// <value>The product identifier.</value>
      string ProductId { get; }

      /// <summary>
      /// Completes an in-app purchase.
      /// </summary>
      void FinishPurchase();
   }
}
