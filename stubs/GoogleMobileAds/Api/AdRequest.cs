/*
 * Stand-in for the ad plug-in's ad request, built with the test devices it names.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public List<string> testDevices = new List<string>();

        public class Builder
        {
            AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => request;
        }
    }
}
