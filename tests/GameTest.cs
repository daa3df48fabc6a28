using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, with no ad ready, and plays a player's commands.
/// </summary>
public abstract class GameTest
{
    private readonly StringWriter output = new StringWriter();
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        SetReady();
        Console.SetOut(output);
        Console.SetError(Log);
        Scenes.Boot();
    }

    protected static void SetReady(params string[] networks)
    {
        HZInterstitialAd.Ready = networks.Contains("Heyzap");
        InterstitialAd.Ready = networks.Contains("AdMob");
        Advertisement.ReadyPlacements.Clear();
        if (networks.Contains("Unity Ads"))
            Advertisement.ReadyPlacements.Add(Advertisement.DefaultPlacement);
        if (networks.Contains("Unity Ads rewardedVideo"))
            Advertisement.ReadyPlacements.Add("rewardedVideo");
    }

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands)
            Program.Run(command);
    }

    protected static GameObject Get(string name)
    {
        return Engine.Objects.Find(o => o.name == name);
    }

    protected static bool On(string name)
    {
        return Get(name).activeSelf;
    }

    /// <summary>
    /// The lines written out since the last call.
    /// </summary>
    protected string[] Written()
    {
        var lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        output.GetStringBuilder().Clear();
        return lines;
    }

    protected string[] AdsShown()
    {
        return Written().Where(l => l.StartsWith("Ad shown: ")).Select(l => l.Substring("Ad shown: ".Length)).ToArray();
    }
}
