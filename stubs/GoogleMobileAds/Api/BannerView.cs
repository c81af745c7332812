/*
 * Stand-in for the ad plug-in's banner: it hands each call to a client, here the console client
 * that prints what the phone would show.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        IGoogleMobileAdsBannerClient client = new ConsoleAdClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        public void Show() => client.ShowBannerView();

        public void Hide() => client.HideBannerView();

        public void Destroy() => client.DestroyBannerView();
    }
}
