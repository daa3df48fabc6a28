/*
 * Drives the main menu. It switches between the main, settings, level-selection and
 * exit-confirmation panels, and stores sound and control choices in preferences that persist
 * across runs. On first launch, when FirstUse is unset, it turns sound on and records the launch;
 * later launches restore the sound toggle from the stored value. Settings opens with the toggle
 * that matches the stored Control value: touch for 0, steering for 1, tilt for 2, and touch
 * otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityStandardAssets.Vehicles.Car;
public class ManagerMainMenu : MonoBehaviour
{

    public GameObject PanelLoading;
    public GameObject PanelMainMenu, PanelSettings, PanelLevelSelection, PanelExitConformation;
    public Toggle ToggleButtonSound;
    public Toggle ToggleButtonTouch, ToggleButtonSteering, ToggleButtonTilt;
    public Slider SliderMusic;
    public AudioSource Music;
    object TiltToggle;
    public List<int> VehiclePriceArray;


    // Use this for initialization
    void Start()
    {

        Time.timeScale = 1f;
        PanelMainMenu.SetActive(true);
        PanelSettings.SetActive(false);
        PanelLevelSelection.SetActive(false);
        PanelExitConformation.SetActive(false);
        // GetInt returns 0 for a missing key, so FirstUse 0 means this is the first run.
        if (PlayerPrefs.GetInt("FirstUse") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            AudioListener.pause = false;
            PlayerPrefs.SetInt("FirstUse", 1);
        }
        else
        {
            // Sound values other than 0 and 1 leave the toggle as it is set in the scene.
            if (PlayerPrefs.GetInt("Sound") == 0)
                ToggleButtonSound.isOn = false;
            else if (PlayerPrefs.GetInt("Sound") == 1)
                ToggleButtonSound.isOn = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ButtonFunctionPlay()
    {
        PanelMainMenu.SetActive(false);
        PanelLevelSelection.SetActive(true);
        ManagerAds.Instance.LevelSelection();

    }

    public void ButtonFunctionSettings()
    {
        PanelMainMenu.SetActive(false);
        PanelSettings.SetActive(true);

        if (PlayerPrefs.GetInt("Control") == 0)
        {
            ToggleButtonTouch.GetComponent<Toggle>().isOn = true;
        }
        else if (PlayerPrefs.GetInt("Control") == 1)
        {
            ToggleButtonSteering.GetComponent<Toggle>().isOn = true;
        }
        else if (PlayerPrefs.GetInt("Control") == 2)
        {
            ToggleButtonTilt.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            // Stored Control values outside 0–2 also show touch as selected.
            ToggleButtonTouch.GetComponent<Toggle>().isOn = true;
        }

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            ToggleButtonSound.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            ToggleButtonSound.GetComponent<Toggle>().isOn = false;
        }
    }

    public void ButtonFunctionMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Apps+Team");
    }

    public void ButtonFunctionRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void ButtonFunctionExit()
    {
        PanelMainMenu.SetActive(false);
        PanelExitConformation.SetActive(true);
        ManagerAds.Instance.LevelExit();
    }



    public void ButtonFunctionExitYes()
    {

        Application.Quit();
    }

    public void ButtonFunctionExitNo()
    {
        PanelMainMenu.SetActive(true);
        PanelExitConformation.SetActive(false);
    }

    public void ButtonFunctionBack()
    {
        // Both checks run, so if both panels were open, both close.
        if (PanelSettings.activeSelf)
        {
            PanelMainMenu.SetActive(true);
            PanelSettings.SetActive(false);
        }

        if (PanelLevelSelection.activeSelf)
        {
            PanelMainMenu.SetActive(true);
            PanelLevelSelection.SetActive(false);
        }

    }

    public void ToggleFunctionSoundSwitch(bool Switch)
    {
        if (Switch)
        {
            AudioListener.pause = false;
            // Convert.ToInt32 stores true as 1 and false as 0, the values that Start and
            // ButtonFunctionSettings read back.
            PlayerPrefs.SetInt("Sound", System.Convert.ToInt32(Switch));
        }
        else
        {
            AudioListener.pause = true;
            PlayerPrefs.SetInt("Sound", System.Convert.ToInt32(Switch));
        }
    }

    /// <summary>
    /// Values other than 0, 1 and 2 are ignored and leave the stored Control unchanged.
    /// </summary>
    public void ToggleFunctionControl(int Control)
    {
        if (Control == 0)
        {
            PlayerPrefs.SetInt("Control", Control);
        }
        else if (Control == 1)
        {
            PlayerPrefs.SetInt("Control", Control);
        }
        else if (Control == 2)
        {
            PlayerPrefs.SetInt("Control", Control);
        }
    }


    public void MusicSlider()
    {
        // The volume is copied from the slider only when this method is called, and it is not
        // saved to preferences.
        Music.volume = SliderMusic.value;
    }
}
