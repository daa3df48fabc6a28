/*
 * Counts down a per-level time limit and ends the level as complete when it runs out. Start picks
 * the limit from the stored Level, 60 to 110 seconds. Update subtracts frame time only while
 * ManagerGame.waqat is true and shows whole seconds. At zero it freezes both police cars and the
 * TheafCar, shows Ethan, deactivates PoliceCarSound, hides the officers, clears waqat and calls
 * FuntionGameComplete, whose panel appears eight seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityStandardAssets.Vehicles.Car;

public class Timer : MonoBehaviour
{

    public float timer;
    public Text TimerText;
    public GameObject ManagerGame;
    bool GameComplete;
    public GameObject PoliceManCar;
    public GameObject PoliceManCar2;
    public GameObject PoliceMan;
    public GameObject PoliceMan2;
    public GameObject TheafCar;
    public GameObject Ethan;
    public GameObject PoliceCarSound;
    // Use this for initialization
    void Start()
    {
        Ethan.SetActive(false);
        Application.targetFrameRate = 40;
        GameComplete = false;

        // A Level outside 1–10 leaves timer at its Inspector value.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            timer = 70;
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            timer = 60;
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            timer = 70;
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            timer = 60;
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            timer = 65;
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            timer = 70;
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            timer = 75;
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            timer = 80;
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            timer = 90;
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            timer = 110;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(ManagerGame.GetComponent<ManagerGame>().waqat);
        // When waqat is false and time remains, neither branch runs, so the clock holds.
        if (timer > 0 && ManagerGame.GetComponent<ManagerGame>().waqat)
        {
            timer -= Time.deltaTime;
            // The cast truncates, so 59.7 shows as 59.
            TimerText.text = "Time Left: " + (int)timer;
        }
        else if (timer <= 0 && GameComplete == false)
        {
            // Setting GameComplete at the end makes this block run only once, even though timer
            // stays at or below zero.
            PoliceManCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            PoliceManCar2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            TheafCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Ethan.SetActive(true);
            PoliceCarSound.SetActive(false);
            ManagerGame.GetComponent<ManagerGame>().FuntionGameComplete();
            ManagerGame.GetComponent<ManagerGame>().waqat = false;
            PoliceMan.SetActive(false);
            PoliceMan2.SetActive(false);
            GameComplete = true;
        }
    }
}
