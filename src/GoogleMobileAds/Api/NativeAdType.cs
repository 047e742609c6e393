namespace GoogleMobileAds.Api
{
   /// <summary>
   /// Various types of native ad.
   /// </summary>
   public enum NativeAdType
   {
      /// <summary>
      /// Only member, so it is also the default value 0.
      /// </summary>
      CustomTemplate
   }
}
