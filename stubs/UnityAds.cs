// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No network is reached: a placement
// is ready only when a test puts it in Advertisement.ReadyPlacements.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public const string DefaultPlacement = "video";
        public static readonly HashSet<string> ReadyPlacements = new HashSet<string>();

        public static void Initialize(string gameId)
        {
        }

        public static bool IsReady()
        {
            return IsReady(DefaultPlacement);
        }

        public static bool IsReady(string placementId)
        {
            return ReadyPlacements.Contains(placementId);
        }

        public static void Show()
        {
            Console.WriteLine("Ad shown: Unity Ads");
        }

        public static void Show(ShowOptions options)
        {
            Show();
            // Here the result is always Finished and comes at once; Unity Ads reports it when the
            // ad closes, and it can be Skipped or Failed.
            options.resultCallback?.Invoke(ShowResult.Finished);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad shown: Unity Ads " + placementId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
