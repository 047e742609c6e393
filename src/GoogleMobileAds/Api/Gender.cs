namespace GoogleMobileAds.Api
{
   /// <summary>
   /// User gender.
   /// </summary>
   public enum Gender
   {
      /// <summary>
      /// Unknown is 0, so it is the default value.
      /// </summary>
      Unknown,
      Male,
      Female
   }
}
