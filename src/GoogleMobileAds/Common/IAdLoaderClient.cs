/*
 * Defines an ad loader that loads an AdRequest and reports, through events, either a failure or a
 * loaded custom native template ad.
 */
using System;

using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
