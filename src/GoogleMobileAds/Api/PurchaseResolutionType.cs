namespace GoogleMobileAds.Api
{
   /// <summary>
   /// Represents the state of a in app purchase. Failure is a default and indicates that a
   /// purchase was unfulfilled (this includes when the action of fulfilling an in-app purchase
   /// have not been taken, such as the case of an unkonwn product id or a null product id).
   /// </summary>
   public enum PurchaseResolutionType
   {
      /// <summary>
      /// Failure is first, value 0, so an unset resolution reads as failure.
      /// </summary>
      Failure,
      Success,
      Cancelled,
      InvalidProduct,
   } // enum
} // namespace
