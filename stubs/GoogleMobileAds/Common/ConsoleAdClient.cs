/*
 * Stand-in for the ad service: a client of both contracts that prints what a phone would show. A
 * banner is shown or hidden at its position; an interstitial is loaded once LoadAd was called.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class ConsoleAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        AdPosition position;
        bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => this.position = position;

        public void CreateInterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void ShowBannerView() => Console.WriteLine("ad: banner shown at " + position);

        public void HideBannerView() => Console.WriteLine("ad: banner hidden at " + position);

        public void ShowInterstitial() => Console.WriteLine("ad: interstitial shown");

        public void DestroyBannerView() => Console.WriteLine("ad: banner removed");

        public void DestroyInterstitial() => loaded = false;
    }
}
