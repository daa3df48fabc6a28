// The engine's part at start-up: the ads manager, then the two scenes built in code in build order,
// with every public field that the scripts read wired as the scene files would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public static class Scenes
{
    /// <summary>
    /// Starts the game anew and loads scene 0, the main menu.
    /// </summary>
    public static void Boot()
    {
        // Reset empties the scene list, the objects and saved prefs, so calling Boot again starts
        // from nothing instead of adding a second pair of scenes.
        Engine.Reset();
        // Made before any scene is loaded, so the first load removes it unless something marks it
        // with DontDestroyOnLoad; its Start runs in the first frame, before the menu exists.
        var ads = Make<ManagerAds>("ManagerAds");
        ads.AdmobAppID = "admob-app-id";
        ads.AdmobBannerID = "admob-banner-id";
        ads.AdmobInterstitialID = "admob-interstitial-id";
        ads.HeyzapID = "heyzap-id";
        ads.UnityID = "unity-ads-id";
        ads.StartAppID = "startapp-id";
        // The list index is the build index: LoadScene(0) runs MainMenu and LoadScene(1) runs
        // Play.
        Engine.Scenes.Add(MainMenu);
        Engine.Scenes.Add(Play);
        // LoadScene only marks the scene as pending; the first frame loads it and the second
        // starts the menu's scripts.
        SceneManager.LoadScene(0);
        if (Engine.Frame())
            Engine.Frame();
    }

    private static T Make<T>(string name) where T : Component
    {
        // AddComponent first adds any component named by a RequireComponent attribute on T.
        return new GameObject(name).AddComponent<T>();
    }

    private static GameObject Tagged(string name, string tag)
    {
        // The tag is set after the constructor has already added the object to the scene.
        return new GameObject(name) { tag = tag };
    }

    private static void MainMenu()
    {
        var menu = Make<ManagerMainMenu>("ManagerMainMenu");
        menu.PanelLoading = new GameObject("PanelLoading");
        // Inactive from the start: its behaviours get no Start or Update, and GameObject.Find
        // skips it until something activates it.
        menu.PanelLoading.SetActive(false);
        menu.PanelMainMenu = new GameObject("PanelMainMenu");
        menu.PanelSettings = new GameObject("PanelSettings");
        menu.PanelLevelSelection = new GameObject("PanelLevelSelection");
        menu.PanelExitConformation = new GameObject("PanelExit");
        menu.ToggleButtonSound = Make<Toggle>("ToggleSound");
        // Sound starts on and music at full volume; the other toggles keep their default, off.
        menu.ToggleButtonSound.isOn = true;
        menu.ToggleButtonTouch = Make<Toggle>("ToggleTouch");
        menu.ToggleButtonSteering = Make<Toggle>("ToggleSteering");
        menu.ToggleButtonTilt = Make<Toggle>("ToggleTilt");
        menu.SliderMusic = Make<Slider>("SliderMusic");
        menu.SliderMusic.value = 1;
        menu.Music = Make<AudioSource>("Music");
        menu.VehiclePriceArray = new List<int>();

        var selection = Make<ManagerLevelSelection>("ManagerLevelSelection");
        // Fills LevelLockImage2 to LevelLockImage10 by name; if no field has that name, GetField
        // gives null and Boot throws.
        for (int level = 2; level <= 10; level++)
            typeof(ManagerLevelSelection).GetField("LevelLockImage" + level).SetValue(selection, new GameObject("Lock" + level));

        var car = new GameObject("Car");
        // The MainCamera tag together with an enabled Camera makes this the camera Camera.main
        // returns.
        var camera = Tagged("MainCamera", "MainCamera");
        camera.transform.position = new Vector3(0, 2, -6);
        camera.AddComponent<Camera>();
        // vehicleRoot is the transform of the empty Car object made above; the camera starts at
        // (0, 2, -6).
        camera.AddComponent<MyCam>().vehicleRoot = car.transform;
        LoadingText();
    }

    private static void Play()
    {
        // Timer and TriggerLevelOver get this GameObject, not the ManagerGame component on it.
        var manager = new GameObject("ManagerGame");
        var game = manager.AddComponent<ManagerGame>();
        game.PanelGamePlay = new GameObject("PanelGamePlay");
        game.PanelGamePause = new GameObject("PanelPause");
        game.PanelGameComplete = new GameObject("PanelComplete");
        game.PanelGameOver = new GameObject("PanelGameOver");
        game.PanelLoadingScreen = new GameObject("PanelLoading");
        game.ButtonNext = new GameObject("ButtonNext");
        game.CameraVehicle = new GameObject("VehicleCamera");
        game.Levels = new List<GameObject>();
        // Level1 to Level10 sit at list indexes 0 to 9.
        for (int level = 1; level <= 10; level++)
            game.Levels.Add(new GameObject("Level" + level));
        game.ImageHealth = Make<Image>("Health");

        var policeCar = Tagged("PoliceCar1", "PoliceCar");
        // The second police car has its own tag, PoliceCar2, not PoliceCar.
        var policeCar2 = Tagged("PoliceCar2", "PoliceCar2");
        var thiefCar = Tagged("ThiefCar", "Vehicle");
        // All three cars get a Rigidbody, but only the two police cars get a CarController.
        foreach (var car in new[] { policeCar, policeCar2, thiefCar })
            car.AddComponent<Rigidbody>();
        policeCar.AddComponent<CarController>();
        policeCar2.AddComponent<CarController>();
        var policeMan = new GameObject("PoliceMan1");
        var policeMan2 = new GameObject("PoliceMan2");

        var timer = Make<Timer>("Timer");
        timer.TimerText = Make<Text>("TimerText");
        timer.ManagerGame = manager;
        timer.PoliceManCar = policeCar;
        timer.PoliceManCar2 = policeCar2;
        timer.PoliceMan = policeMan;
        timer.PoliceMan2 = policeMan2;
        timer.TheafCar = thiefCar;
        timer.Ethan = new GameObject("Ethan");
        timer.PoliceCarSound = new GameObject("Siren");

        // TriggerLevelOver sits on the thief car itself, so enter ThiefCar and hit ThiefCar
        // commands reach it.
        var levelOver = thiefCar.AddComponent<TriggerLevelOver>();
        levelOver.ManagerGame = manager;
        levelOver.PoliceMan = policeMan;
        levelOver.PoliceMan2 = policeMan2;
        levelOver.PoliceManCar = policeCar;
        levelOver.PoliceManCar2 = policeCar2;
        levelOver.TheafCar = thiefCar;
        levelOver.PanelGamePlay = game.PanelGamePlay;

        var chase = Make<PoliceCarScript>("ChaseStart");
        chase.pcar = policeCar;
        chase.pcar2 = policeCar2;
        chase.PcarChaser = new GameObject("Chaser1");
        // The two chasers start ten units apart, at x -5 and 5, forty units back along z.
        chase.PcarChaser.transform.position = new Vector3(-5, 0, -40);
        chase.PcarChaser2 = new GameObject("Chaser2");
        chase.PcarChaser2.transform.position = new Vector3(5, 0, -40);
        chase.lightParticle = new GameObject("Light");
        chase.PoliceMan = policeMan;
        chase.PoliceMan2 = policeMan2;
        chase.Mirror = new GameObject("Mirror");

        var scoreText = Make<Text>("ScoreText");
        // Both pickups write to one shared score text.
        Make<Score>("Pickup1").TextScore = scoreText;
        Make<Score>("Pickup2").TextScore = scoreText;
        Make<PickUP>("PickUP").Things = new GameObject("Things");
        Make<HandMoveScript>("HandTrigger").Hand = new GameObject("Hand");
        var typeWriter = Make<TypeWriterEffect>("TypeWriter");
        typeWriter.TextUI = Make<Text>("TypeWriterText");
        typeWriter.TextToDisplay = "Catch the thief before the time runs out!";
        Make<TriggerLevelComplete>("TriggerLevelComplete");
        // Three objects with only a transform and the Zombie tag, found through
        // FindGameObjectsWithTag.
        for (int zombie = 1; zombie <= 3; zombie++)
            Tagged("Zombie" + zombie, "Zombie");
        // Each scene builds its own LoadingText, since a load removes every object that is not
        // kept.
        LoadingText();
    }

    private static void LoadingText()
    {
        var loading = new GameObject("LoadingText");
        // ManagerLoading's LoadingText is the Text on its own object.
        loading.AddComponent<ManagerLoading>().LoadingText = loading.AddComponent<Text>();
    }
}
