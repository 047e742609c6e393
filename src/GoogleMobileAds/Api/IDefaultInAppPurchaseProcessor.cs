namespace GoogleMobileAds.Api
{
   /// <summary>
   /// Interface for an in-app purchase processor that lets you do your own sanity checks or
   /// validations before terminating the in-app purchase.
   /// </summary>
   public interface IDefaultInAppPurchaseProcessor
   {
      /// <summary>
      /// This method is invoked when an in-app purchase has completed, regardless of whether or not
      /// the developer's app is validating the purchase. This callback will be invoked after the <see cref="IsValidPurchase"/> has successfully validated purchase, or even if it has not.
      /// </summary>
      /// <param name="result">Result.</param>
      void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

      /// <summary>
      /// Indicates whether an in-app purchase is valid before a Google Mobile Ad automatically
      /// terminates the purchase (after the callback has returned). Default implementations should return vaid in the adapter to not have any regression.
      /// </summary>
      /// <returns><c>true</c>, if valid purchase was ised, <c>false</c> otherwise.</returns>
      /// <param name="sku">Sku.</param>
      bool IsValidPurchase(string sku);

      /// <summary>
      /// Gets the Android public key; returning the empty string will skip public key validation.
      /// </summary>
      /// <value>The android public key.</value>
      string AndroidPublicKey { get; }
   }
}
