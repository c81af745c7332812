/*
 * Stand-in for the ad plug-in's banner size; only the standard banner is used.
 */
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static AdSize Banner => new AdSize();
    }
}
