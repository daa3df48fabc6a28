/*
 * Runs the gameplay scene. Start resets score and health, shows only the play panel, and activates
 * the one level object that matches the stored Level, first advancing Level if the scene was
 * reloaded through the Next button. Pause, end and main-menu paths mute audio, and the pause and
 * end states slow time to 0.001; resume restores both. FuntionGameComplete and FuntionGameOver,
 * called by Timer and TriggerLevelOver, show their panels eight seconds later. Completion also
 * writes the LevelN flag that unlocks the next level on the selection screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;

public class ManagerGame : MonoBehaviour
{

    //Types and Definitions
    #region Fields
    public GameObject PanelGamePlay;
    public GameObject PanelGamePause, PanelGameComplete, PanelGameOver;
    public GameObject PanelLoadingScreen, ButtonNext;
    public GameObject CameraVehicle;
    public List<GameObject> Levels;
    public int Score;
    bool LevelCompleted;
    public bool waqat;
    public Image ImageHealth;
    #endregion

    //Programming Interface
    #region PublicMethods

    // Use this for initialization
    void Start()
    {
        // Total PickUp Counter
        Score = 0;
        // The stored score is zeroed on every scene load, so Score's pickup total counts only from
        // this load.
        PlayerPrefs.SetInt("Score", Score);
        ImageHealth.fillAmount = 1;
        LevelCompleted = false; 
        Application.targetFrameRate = 40;
        //Time Scale
        Time.timeScale = 1f;
        AudioListener.pause = false;

        //Panels
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            PanelGamePlay.SetActive(false);
            waqat = false;
        }
        else
        {
            PanelGamePlay.SetActive(true);
            waqat = true;
        }
        // These lines override the branch above: waqat always starts false and the play panel is
        // always shown, so Timer waits until ButtonFunctionOK or the police trigger sets waqat.
        waqat = false;
        PanelGamePlay.SetActive(true);
        PanelGamePause.SetActive(false);
        PanelGameComplete.SetActive(false);
        PanelGameOver.SetActive(false);
        PanelLoadingScreen.SetActive(false);

        for (int i = 0; i < Levels.Count; i++)
        {
            Levels[i].SetActive(false);
        }

        // ButtonFunctionNextLevel sets this flag before reloading. Consuming it here advances
        // Level by one, for example 3 to 4, and clears the flag so a plain restart keeps the same
        // level.
        if (PlayerPrefs.GetInt("NextBtnPressed") == 1)
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
            PlayerPrefs.SetInt("NextBtnPressed", 0);
        }
        // Level n shows Levels[n-1], so Levels needs at least n entries. A Level outside 1–10
        // leaves every level object inactive.
        if (PlayerPrefs.GetInt("Level") == 1)
            Levels[0].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 2)
            Levels[1].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 3)
            Levels[2].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 4)
            Levels[3].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 5)
            Levels[4].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 6)
            Levels[5].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 7)
            Levels[6].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 8)
            Levels[7].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 9)
            Levels[8].SetActive(true);
        else if (PlayerPrefs.GetInt("Level") == 10)
            Levels[9].SetActive(true);

        Application.targetFrameRate = 40;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ButtonFunctionResume()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
        PanelGamePlay.SetActive(true);
        PanelGamePause.SetActive(false);
    }

    public void ButtonFunctionPause()
    {
        // Scaled time slows to 0.001 rather than 0, and ButtonFunctionResume sets it back to 1.
        Time.timeScale = 0.001f;
        PanelGamePlay.SetActive(false);
        PanelGamePause.SetActive(true);
        AudioListener.pause = true;
        ManagerAds.Instance.Pause();
    }

    public void ButtonFunctionRestart()
    {
        PanelLoadingScreen.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void ButtonFunctionMainMenu()
    {
        PanelLoadingScreen.SetActive(true);
        AudioListener.pause = true;
        SceneManager.LoadScene(0);
    }

    public void ButtonFunctionNextLevel()
    {
        PanelLoadingScreen.SetActive(true);
        PlayerPrefs.SetInt("NextBtnPressed", 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void ButtonFunctionMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Apps+Team");
    }

    public void ButtonFunctionRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void FuntionGameComplete()
    {
        StartCoroutine("WaitForLevelComplete");
    }

    IEnumerator WaitForLevelComplete()
    {
        // The wait is in scaled time, so pausing during it stretches it: at 0.001, each scaled
        // second takes 1000 real seconds.
        yield return new WaitForSeconds(8);
        Time.timeScale = 0.001f;
        AudioListener.pause = true;


        for (int i = 0; i < Levels.Count; i++)
        {
            Levels[i].SetActive(false);
        }

        PanelGamePlay.SetActive(false);
        PanelGameComplete.SetActive(true);

        // When the stored level equals the level count, for example 10 of 10, there is no next
        // level, so the Next button is hidden.
        if (Levels.Count == PlayerPrefs.GetInt("Level"))
        {
            ButtonNext.SetActive(false);
        }

        // Finishing level 3 writes Level3 = 1, which ManagerLevelSelection reads to unlock level
        // 4.
        PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("Level"), 1);
        ManagerAds.Instance.LevelComplete();
    }
    public void FuntionGameOver()
    {
        // The ad call happens at once, while the game-over panel waits eight seconds in the
        // coroutine below.
        StartCoroutine("wait");
        ManagerAds.Instance.LevelFailed();
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(8);
        Time.timeScale = 0.001f;
        AudioListener.pause = true;
        PanelGamePlay.SetActive(false);
        PanelGameOver.SetActive(true);
        Debug.Log("wait For Level fail");
    }

    public void ButtonFunctionOK()
    {
        PanelGamePlay.SetActive(true);
        // Setting waqat lets Timer start counting down.
        waqat = true;
        AudioListener.pause = false;
    }
    #endregion
}
