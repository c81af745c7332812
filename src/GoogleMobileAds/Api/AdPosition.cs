/*
 * Screen edges a banner can be placed at, with fixed integer values.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
    }
}
