// Stand-in for Google Mobile Ads: there is no ad network here, so loading a banner only prints that a blank
// placeholder of that size is shown at that position.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public void LoadAd(AdRequest request) =>
            Console.WriteLine("Banner " + adUnitId + ": blank placeholder, " + size + " at " + position);
    }
}
