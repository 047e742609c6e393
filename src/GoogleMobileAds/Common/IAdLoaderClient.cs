/*
 * Internal ad loader contract: LoadAd takes an AdRequest, and outcomes arrive through the loaded
 * or failed events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
   internal interface IAdLoaderClient
   {
      // Ad Loader events
      event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
      event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
      void LoadAd(AdRequest request);

   }
}
