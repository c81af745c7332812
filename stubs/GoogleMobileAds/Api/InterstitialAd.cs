/*
 * Stand-in for the ad plug-in's interstitial: it hands each call to a client, here the console
 * client that prints what the phone would show.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        IGoogleMobileAdsInterstitialClient client = new ConsoleAdClient();

        public InterstitialAd(string adUnitId)
        {
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        public bool IsLoaded() => client.IsLoaded();

        public void Show() => client.ShowInterstitial();

        public void Destroy() => client.DestroyInterstitial();
    }
}
