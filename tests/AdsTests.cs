/*
 * Checks which ad network each ad event picks and when ads appear at all. For every event, the
 * first test marks one network after another as the first ready one and expects that network alone
 * to be shown. The second test checks that the startup ad appears only once per run and that the
 * rewarded video needs its own placement to be ready. Each test begins from the game the base
 * class has already booted with nothing ready.
 */
using System.Linq;
using Xunit;

public class AdsTests : GameTest
{
    [Theory]
    [InlineData("startup", "Heyzap,AdMob,Unity Ads,StartApp")]
    [InlineData("LevelSelection", "Heyzap,AdMob,Unity Ads,StartApp")]
    [InlineData("Pause", "Unity Ads rewardedVideo,AdMob,Heyzap,Unity Ads,StartApp")]
    [InlineData("LevelFailed", "Heyzap,Unity Ads rewardedVideo,AdMob,Unity Ads,StartApp")]
    [InlineData("LevelComplete", "Unity Ads rewardedVideo,AdMob,Heyzap,Unity Ads,StartApp")]
    [InlineData("LevelExit", "Unity Ads rewardedVideo,Heyzap,AdMob,Unity Ads,StartApp")]
    public void EachEventShowsTheFirstReadyNetworkInItsOrder(string adEvent, string order)
    {
        var networks = order.Split(',');
        for (int first = 0; first < networks.Length; first++)
        {
            // Only the networks from position first onward are ready, so every network ranked
            // above it is unready and this one must win.
            SetReady(networks.Skip(first).ToArray());
            // This clears the lines already written, including the boot's ad, so only this round's
            // ad is counted.
            Written();
            if (adEvent == "startup")
                Scenes.Boot();
            else
                Play("ManagerAds " + adEvent);
            Assert.Equal(new[] { networks[first] }, AdsShown());
        }
    }

    [Fact]
    public void StartupAdIsShownOncePerRunAndRewardedVideoOnlyWhenReady()
    {
        // The base constructor's boot has already shown an ad. Going back to the main menu later
        // shows none.
        Assert.Equal(new[] { "StartApp" }, AdsShown());
        SetReady("Heyzap");
        Play("ManagerLevelSelection Level01", "ManagerGame ButtonFunctionMainMenu", "ManagerAds ShowRewardedVideo");
        Assert.Empty(AdsShown());
        SetReady("Unity Ads");
        Play("ManagerAds ShowRewardedVideo");
        Assert.Empty(AdsShown());
        SetReady("Unity Ads rewardedVideo");
        Play("ManagerAds ShowRewardedVideo");
        Assert.Equal(new[] { "Unity Ads rewardedVideo" }, AdsShown());
    }
}
