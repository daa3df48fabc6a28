// Stand-in for the Heyzap SDK. No network is reached: an interstitial is available only when a
// test sets HZInterstitialAd.Ready.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options)
        {
        }
    }

    public static class HZInterstitialAd
    {
        public static bool Ready;

        public static bool IsAvailable()
        {
            return Ready;
        }

        public static void Show()
        {
            Console.WriteLine("Ad shown: Heyzap");
        }
    }
}
