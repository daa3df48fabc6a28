// Stand-in for the StartApp SDK. No network is reached; showAd writes which network it is.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static string applicationId;

        public static void init()
        {
        }

        public static void loadAd()
        {
        }

        public static void showAd()
        {
            Console.WriteLine("Ad shown: StartApp");
        }
    }
}
