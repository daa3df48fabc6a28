/*
 * Plays levels in the play scene by sending commands such as trigger entries, hits, waits, drags
 * and button presses, then checks what the game shows and saves. The tests cover score and health,
 * panels, pausing, scene reloads, the police chase, the countdown that leads to level complete,
 * game over, pickups, timed hints, the typewriter line, the blinking loading text and the orbiting
 * camera. Each test starts from the booted main menu, and most first pick a level to load the play
 * scene. Results are read from objects found by name, from PlayerPrefs, and from the written and
 * error output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// The manager is looked up on every use because restarting or changing level rebuilds the
    /// scene's objects.
    /// </summary>
    private static ManagerGame Game => Get("ManagerGame").GetComponent<ManagerGame>();
    /// <summary>
    /// Health is the health image's fill, which the image keeps between 0 and 1.
    /// </summary>
    private static float Health => Game.ImageHealth.fillAmount;

    private static string TextOf(string name)
    {
        return Get(name).GetComponent<Text>().text;
    }

    [Fact]
    public void PlaySceneStartsWithNoScoreFullHealthAndOnlyTheGameplayPanel()
    {
        // A score saved earlier must be reset to 0 when a level starts.
        PlayerPrefs.SetInt("Score", 5000);
        Play("ManagerLevelSelection Level03");
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
        Assert.Equal(0, Game.Score);
        Assert.Equal(1f, Health);
        Assert.True(On("PanelGamePlay"));
        Assert.All(new[] { "PanelPause", "PanelComplete", "PanelGameOver", "PanelLoading" }, panel => Assert.False(On(panel)));
    }

    [Fact]
    public void LevelPastTheTenthLeavesEveryLevelHidden()
    {
        // Going past level 10 saves 11, which matches no level object, so all ten stay hidden.
        Play("ManagerLevelSelection Level10", "ManagerGame ButtonFunctionNextLevel");
        Assert.Equal(11, PlayerPrefs.GetInt("Level"));
        Assert.All(Enumerable.Range(1, 10), n => Assert.False(On("Level" + n)));
    }

    [Fact]
    public void PauseSlowsTimeWithItsAdAndResumeRestores()
    {
        Play("ManagerLevelSelection Level01");
        SetReady("AdMob");
        Written();
        Play("ManagerGame ButtonFunctionPause");
        // Pause slows time to 0.001 rather than stopping it, and it pauses audio.
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(On("PanelPause"));
        Assert.False(On("PanelGamePlay"));
        Assert.Equal(new[] { "AdMob" }, AdsShown());
        Play("ManagerGame ButtonFunctionResume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(On("PanelPause"));
        Assert.True(On("PanelGamePlay"));
    }

    [Fact]
    public void RestartNextLevelAndMainMenuLoadTheirScenes()
    {
        Play("ManagerLevelSelection Level04");
        var before = Get("ManagerGame");
        Play("ManagerGame ButtonFunctionRestart");
        // A restart reloads the scene, so the manager is a new object while the same level stays
        // active.
        Assert.NotSame(before, Get("ManagerGame"));
        Assert.True(On("Level4"));
        Play("ManagerGame ButtonFunctionNextLevel");
        Assert.Equal(5, PlayerPrefs.GetInt("Level"));
        Assert.True(On("Level5"));
        Assert.False(On("Level4"));
        Play("ManagerGame ButtonFunctionMainMenu");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.True(On("PanelMainMenu"));
    }

    [Fact]
    public void ChaseStartShowsThePoliceAndAHitSendsACarToItsChaserPoint()
    {
        Play("ManagerLevelSelection Level01");
        Assert.False(On("PoliceCar1") || On("PoliceCar2") || On("Mirror"));
        // The vehicle entering the chase start trigger begins the chase and sets waqat.
        Play("enter ChaseStart Vehicle");
        Assert.True(Game.waqat);
        Assert.True(On("PoliceCar1") && On("PoliceCar2") && On("Mirror"));
        Assert.False(On("PoliceMan1") || On("PoliceMan2") || On("Light"));
        // A hit from the object named PoliceCar moves only PoliceCar1 to its chaser point.
        // PoliceCar2 moves only when the hit comes from its own name.
        Play("hit ChaseStart PoliceCar");
        Assert.Equal(Get("Chaser1").transform.position, Get("PoliceCar1").transform.position);
        Assert.NotEqual(Get("Chaser2").transform.position, Get("PoliceCar2").transform.position);
        Play("hit ChaseStart PoliceCar2");
        Assert.Equal(Get("Chaser2").transform.position, Get("PoliceCar2").transform.position);
    }

    [Fact]
    public void CountdownAfterOkEndsInLevelCompleteWithItsAd()
    {
        // The timer text stays empty until OK starts the countdown.
        Play("ManagerLevelSelection Level01", "wait 1");
        Assert.Equal("", TextOf("TimerText"));
        Play("ManagerGame ButtonFunctionOK", "wait 1");
        // Level 1 has 70 seconds, and one second after OK the text reads 68.
        Assert.Equal("Time Left: 68", TextOf("TimerText"));
        // Running out the time freezes all three cars and shows Ethan, but the complete panel and
        // its ad wait for 8 more seconds.
        Play("wait 69");
        Assert.All(new[] { "PoliceCar1", "PoliceCar2", "ThiefCar" },
            car => Assert.Equal(RigidbodyConstraints.FreezeAll, Get(car).GetComponent<Rigidbody>().constraints));
        Assert.True(On("Ethan"));
        Assert.False(On("Siren") || On("PanelComplete"));
        SetReady("Heyzap");
        Written();
        Play("wait 8");
        Assert.True(On("PanelComplete"));
        Assert.False(On("PanelGamePlay"));
        // Finishing a level saves its flag, which the menu's locks read.
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(new[] { "Heyzap" }, AdsShown());
    }

    [Theory]
    [InlineData("PoliceCar", 12)]
    [InlineData("PoliceCar2", 15)]
    public void PoliceHitsDrainHealthToGameOver(string police, int hits)
    {
        Play("ManagerLevelSelection Level01", "enter ChaseStart Vehicle");
        // All hits but the last leave some health, so the game must still be running before the
        // final hit.
        for (int hit = 1; hit < hits; hit++)
            Play("hit ThiefCar " + police);
        Assert.True(Health > 0);
        Assert.True(On("PanelGamePlay"));
        SetReady("Unity Ads");
        Written();
        Play("hit ThiefCar " + police);
        Assert.Equal(0f, Health);
        Assert.False(On("PanelGamePlay"));
        Assert.True(On("PoliceMan1") && On("PoliceMan2"));
        foreach (var car in new[] { "PoliceCar1", "PoliceCar2" })
        {
            Assert.Equal(RigidbodyConstraints.FreezeAll, Get(car).GetComponent<Rigidbody>().constraints);
            Assert.False(Get(car).GetComponent<CarController>().enabled);
        }
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get("ThiefCar").GetComponent<Rigidbody>().constraints);
        Assert.Equal(new[] { "Unity Ads" }, AdsShown());
        // Another hit after game over shows no second ad.
        Play("hit ThiefCar " + police);
        Assert.Empty(AdsShown());
        Assert.False(On("PanelGameOver"));
        Play("wait 8");
        Assert.True(On("PanelGameOver"));
    }

    [Fact]
    public void PickupsAddScoreAndHealth()
    {
        // After two hits and one pickup, the saved score is 1000 per pickup, the manager's count
        // is 1 and health is 0.92.
        Play("ManagerLevelSelection Level01", "hit ThiefCar PoliceCar", "hit ThiefCar PoliceCar", "enter Pickup1 Vehicle");
        Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, Game.Score);
        Assert.Equal(0.92, Health, 3);
        Assert.Equal("Score: 1000", TextOf("ScoreText"));
        Play("enter Pickup2 Vehicle");
        Assert.Equal(2, Game.Score);
        // The second pickup brings health to 1.0. The image clamps its fill, so health cannot go
        // above full.
        Assert.Equal(1.0, Health, 3);
        Assert.Equal("Score: 2000", TextOf("ScoreText"));
    }

    [Fact]
    public void PickUpHidesItsThingsAndTheHandShowsForFiveSeconds()
    {
        Play("ManagerLevelSelection Level01", "enter PickUP Vehicle");
        Assert.True(On("Things"));
        Play("enter PickUP Vehicle1");
        Assert.False(On("Things"));
        Assert.False(On("Hand"));
        // The hand is on within 4.5 seconds of entering the trigger and off again by 5.5.
        Play("enter HandTrigger Player", "wait 4.5");
        Assert.True(On("Hand"));
        Play("wait 1");
        Assert.False(On("Hand"));
        // Entering again after 3 seconds restarts the window, so the hand is still on 6 seconds
        // after the first entry.
        Play("enter HandTrigger Player", "wait 3", "enter HandTrigger Player", "wait 3");
        Assert.True(On("Hand"));
    }

    [Fact]
    public void TypeWriterTypesItsLineLetterByLetter()
    {
        Play("ManagerLevelSelection Level01");
        // The full line is read before any time passes, so it can be compared with the partly
        // typed text.
        var line = Get("TypeWriter").GetComponent<TypeWriterEffect>().TextToDisplay;
        Play("wait 1");
        Assert.StartsWith(TextOf("TypeWriterText"), line);
        // After one second, 12 to 18 letters have been typed.
        Assert.InRange(TextOf("TypeWriterText").Length, 12, 18);
        Play("wait 3");
        Assert.Equal(line, TextOf("TypeWriterText"));
    }

    [Fact]
    public void LoadingTextBlinks()
    {
        var alphas = new List<float>();
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame();
            alphas.Add(Get("LoadingText").GetComponent<Text>().color.a);
        }
        // The alpha starts low, rises close to 1, and is low again by the sixtieth frame.
        Assert.True(alphas[0] < 0.2f && alphas.Max() > 0.95f && alphas.Last() < 0.2f);
    }

    [Fact]
    public void CameraOrbitsTheCarAndTurnsFasterAndNarrowerWhileDragged()
    {
        var camera = Get("MainCamera").transform;
        var car = Get("Car").transform.position;
        float radius = (camera.position - car).magnitude;
        // This measures the camera's angle around the car in the horizontal plane before and after
        // a command plus 0.2 seconds. The remainder wraps the change into minus pi to pi, so a
        // move from 3.1 to -3.1 counts as about +0.083 rather than -6.2.
        double Turned(string command)
        {
            double before = Math.Atan2(camera.position.x - car.x, camera.position.z - car.z);
            Play(command, "wait 0.2");
            return Math.IEEERemainder(Math.Atan2(camera.position.x - car.x, camera.position.z - car.z) - before, 2 * Math.PI);
        }
        double idle = Turned("release");
        Assert.True(idle > 0);
        // Dragging turns the camera more than ten times as far as idling and narrows the field of
        // view below 60.
        Assert.True(Turned("drag 2") > 10 * idle);
        Assert.True(Camera.main.fieldOfView < 60);
        Assert.True(Turned("release") < Turned("touch 2"));
        // While orbiting, the camera keeps its starting distance and keeps facing the car, which
        // gives a dot product of 1.
        Assert.Equal(radius, (camera.position - car).magnitude, 3);
        Assert.Equal(1, Vector3.Dot(camera.forward, (car - camera.position).normalized), 3);
        Play("release", "drag 2", "wait 3");
        // A longer drag narrows the view further, below 53.
        Assert.True(Camera.main.fieldOfView < 53);
    }

    [Fact]
    public void LevelCompleteTriggerLogsTheZombieCount()
    {
        Play("ManagerLevelSelection Level01");
        Get("Zombie3").SetActive(false);
        Engine.Frame();
        // Disabling one of the zombies and running a frame makes the level-complete trigger log
        // the remaining count to the error output.
        Assert.EndsWith("Enemiess 2", Log.ToString().TrimEnd());
    }
}
