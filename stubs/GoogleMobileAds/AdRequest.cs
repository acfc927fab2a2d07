// Stand-in for Google Mobile Ads (GoogleMobileAds.Api.AdRequest and its Builder).
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public List<string> TestDevices = new List<string>();

        public class Builder
        {
            private readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                AdRequest request = new AdRequest();
                request.TestDevices.AddRange(testDevices);
                return request;
            }
        }
    }
}
