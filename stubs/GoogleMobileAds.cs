// Stand-in for the AdMob SDK (GoogleMobileAds.Api, less AdPosition, which src/ holds). No network
// is reached: an interstitial is loaded only when a test sets InterstitialAd.Ready.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }
    }

    public class InterstitialAd
    {
        public static bool Ready;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public bool IsLoaded()
        {
            return Ready;
        }

        public void Show()
        {
            Console.WriteLine("Ad shown: AdMob");
        }
    }
}
