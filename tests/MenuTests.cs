/*
 * Drives the main menu and level selection through their button handlers and checks the results.
 * It checks which panels turn on and off, what the player prefs save and restore, which ads and
 * store pages are shown, how the level locks follow finished levels, and that each level button
 * loads the play scene with its own level and time. Commands go through the base class's Play, and
 * the results are read back by object name, from PlayerPrefs and from the written output. The
 * output is cleared before each check so earlier lines don't count.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PlayOpensLevelSelectionWithItsAd()
    {
        SetReady("Heyzap");
        // This drops the boot's output so only the ad shown by Play is compared.
        Written();
        Play("ManagerMainMenu ButtonFunctionPlay");
        Assert.True(On("PanelLevelSelection"));
        Assert.False(On("PanelMainMenu"));
        Assert.Equal(new[] { "Heyzap" }, AdsShown());
    }

    [Theory]
    [InlineData(0, "ToggleTouch")]
    [InlineData(1, "ToggleSteering")]
    [InlineData(2, "ToggleTilt")]
    [InlineData(7, "ToggleTouch")]
    public void SettingsShowTheSavedControlModeAndSound(int control, string toggle)
    {
        // A saved value of 7 is outside 0 to 2, yet the settings panel still turns on the touch
        // toggle, as the last data row expects.
        PlayerPrefs.SetInt("Control", control);
        // Sound is switched off first so the sound toggle can be shown to reflect the saved 0
        // rather than the default.
        Play("ManagerMainMenu ToggleFunctionSoundSwitch false", "ManagerMainMenu ButtonFunctionSettings");
        Assert.True(On("PanelSettings"));
        Assert.False(On("PanelMainMenu"));
        foreach (var name in new[] { "ToggleTouch", "ToggleSteering", "ToggleTilt" })
            Assert.Equal(name == toggle, Get(name).GetComponent<Toggle>().isOn);
        Assert.False(Get("ToggleSound").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void SoundSwitchIsSavedAndALaterLaunchRestoresIt()
    {
        // The boot done by the base constructor has already saved sound on and the first-use flag.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstUse"));
        Play("ManagerMainMenu ToggleFunctionSoundSwitch false");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.True(AudioListener.pause);
        // Entering a level and returning rebuilds the main menu, so the toggle's state here comes
        // from the saved prefs.
        Play("ManagerLevelSelection Level01", "ManagerGame ButtonFunctionMainMenu");
        Assert.False(Get("ToggleSound").GetComponent<Toggle>().isOn);
        Play("ManagerMainMenu ToggleFunctionSoundSwitch true");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void ControlModeSavesZeroToTwoOnly()
    {
        Play("ManagerMainMenu ToggleFunctionControl 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Control"));
        Play("ManagerMainMenu ToggleFunctionControl 0");
        Assert.Equal(0, PlayerPrefs.GetInt("Control"));
        // A request for 3 is ignored, so the 2 saved just before it remains.
        Play("ManagerMainMenu ToggleFunctionControl 2", "ManagerMainMenu ToggleFunctionControl 3");
        Assert.Equal(2, PlayerPrefs.GetInt("Control"));
    }

    [Fact]
    public void MusicSliderSetsTheMusicVolume()
    {
        // The set command writes the slider's value before the handler reads it into the music
        // source's volume.
        Play("set SliderMusic 0.25", "ManagerMainMenu MusicSlider");
        Assert.Equal(0.25f, Get("Music").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheStorePages()
    {
        Written();
        Play("ManagerMainMenu ButtonFunctionMoreGames", "ManagerMainMenu ButtonFunctionRateUs", "ManagerLevelSelection Level01",
            "ManagerGame ButtonFunctionMoreGames", "ManagerGame ButtonFunctionRateUs");
        var developer = "https://play.google.com/store/apps/developer?id=Sample+Apps+Team";
        var details = "https://play.google.com/store/apps/details?id=" + Application.identifier;
        // The pages must come in the order the buttons were pressed: first the main menu's pair,
        // then the in-game pair.
        Assert.Equal(new[] { developer, details, developer, details }, Written().Where(l => l.StartsWith("https://")));
    }

    [Fact]
    public void ExitAsksWithItsAdAndBackClosesPanels()
    {
        SetReady("Unity Ads rewardedVideo");
        Written();
        Play("ManagerMainMenu ButtonFunctionExit");
        Assert.True(On("PanelExit"));
        Assert.False(On("PanelMainMenu"));
        Assert.Equal(new[] { "Unity Ads rewardedVideo" }, AdsShown());
        Play("ManagerMainMenu ButtonFunctionExitNo");
        Assert.False(On("PanelExit"));
        Assert.True(On("PanelMainMenu"));
        foreach (var open in new[] { "ButtonFunctionSettings", "ButtonFunctionPlay" })
        {
            Play("ManagerMainMenu " + open, "ManagerMainMenu ButtonFunctionBack");
            Assert.False(On("PanelSettings") || On("PanelLevelSelection"));
            Assert.True(On("PanelMainMenu"));
        }
        // The quit request is seen through the quitting event. The handler is removed again
        // because the engine's state is static and shared by later tests.
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Play("ManagerMainMenu ButtonFunctionExitYes");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void LockOfTheNextLevelHidesOnceALevelIsDone()
    {
        // Levels 1 to done are marked finished, and each lock above done+1 must stay on. For
        // example, done 3 hides Lock2 to Lock4 and leaves Lock5 to Lock10 showing.
        for (int done = 0; done <= 9; done++)
        {
            if (done > 0)
                PlayerPrefs.SetInt("Level" + done, 1);
            // One frame lets the menu apply the newly saved prefs to the locks.
            Engine.Frame();
            for (int level = 2; level <= 10; level++)
                Assert.Equal(level > done + 1, On("Lock" + level));
        }
    }

    [Theory]
    [InlineData(1, 70)]
    [InlineData(2, 60)]
    [InlineData(3, 70)]
    [InlineData(4, 60)]
    [InlineData(5, 65)]
    [InlineData(6, 70)]
    [InlineData(7, 75)]
    [InlineData(8, 80)]
    [InlineData(9, 90)]
    [InlineData(10, 110)]
    public void EachLevelButtonPlaysItsLevelWithItsTime(int level, float seconds)
    {
        Play($"ManagerLevelSelection Level{level:00}");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(level, PlayerPrefs.GetInt("Level"));
        Assert.Equal(seconds, Get("Timer").GetComponent<Timer>().timer);
        Assert.All(Enumerable.Range(1, 10), n => Assert.Equal(n == level, On("Level" + n)));
        // The complete panel appears only after the 8-second wait that follows completion.
        Play("ManagerGame FuntionGameComplete", "wait 8");
        Assert.True(On("PanelComplete"));
        // Level 10 is the last, so its complete panel has no next button.
        Assert.Equal(level != 10, On("ButtonNext"));
    }
}
