namespace GoogleMobileAds.Api
{
   /// <summary>
   /// Ad position used to set positions of AdViews.
   /// </summary>
   public enum AdPosition
   {
      /// <summary>
      /// Values follow declaration order from 0; reordering changes stored numbers.
      /// </summary>
      Top,
      Bottom,
      TopLeft,
      TopRight,
      BottomLeft,
      BottomRight,
      Center
   }
}
