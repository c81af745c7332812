/*
 * Stand-in for the ad plug-in's ad request; the stand-in service serves every request alike, so
 * the test devices a request names are not kept.
 */
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;

            public AdRequest Build() => new AdRequest();
        }
    }
}
