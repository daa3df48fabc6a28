/*
 * Ends the level as failed when police collisions drain the health bar. Start hides one officer,
 * enables both police CarControllers and shows the play panel. A hit from a PoliceCar-tagged
 * object takes 0.09 from ManagerGame's health fill, and a PoliceCar2 hit takes 0.07. The first hit
 * that leaves the fill at or below zero shows both officers, hides the play panel, freezes both
 * police cars and the TheafCar, disables the police CarControllers and calls FuntionGameOver.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.SceneManagement;

public class TriggerLevelOver : MonoBehaviour
{
    public GameObject ManagerGame;
    public GameObject PoliceMan;
    public GameObject PoliceMan2;
    public GameObject PoliceManCar;
    public GameObject PoliceManCar2;
    public GameObject TheafCar;
    public GameObject PanelGamePlay;
    bool LevelOver;
    // Use this for initialization
    void Start()
    {
        //Variables Start
        PoliceMan.SetActive(false);
        //Script Enable
        PoliceManCar.GetComponent<CarController>().enabled = true;
        PoliceManCar2.GetComponent<CarController>().enabled = true;
        PanelGamePlay.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {


    }

    protected void OnCollisionEnter(Collision Object)
    {

        // From a full bar, eleven PoliceCar hits (11 × 0.09 = 0.99) leave 0.01, and the twelfth
        // empties it; pickups in Score add 0.1 back.
        if (Object.gameObject.tag == "PoliceCar" && ManagerGame.GetComponent<ManagerGame>().ImageHealth.fillAmount <= 1)
        {
            // The check reads the ManagerGame field while this subtraction writes to the object
            // found by name, so both must be the same ManagerGame.
            GameObject.Find("ManagerGame").GetComponent<ManagerGame>().ImageHealth.fillAmount -= 0.09f;

            // fillAmount stays clamped at 0, so LevelOver keeps this to the hit that empties the bar.
            if (!LevelOver && ManagerGame.GetComponent<ManagerGame>().ImageHealth.fillAmount <= 0)
            {
                PoliceMan.SetActive(true);
                PoliceMan2.SetActive(true);
                PanelGamePlay.SetActive(false);
                PoliceManCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                PoliceManCar2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                TheafCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                PoliceManCar.GetComponent<CarController>().enabled = false;
                PoliceManCar2.GetComponent<CarController>().enabled = false;


                ManagerGame.GetComponent<ManagerGame>().FuntionGameOver();
                LevelOver = true;
            }

        }

        // PoliceCar2 hits drain less: fourteen hits leave 0.02, so fifteen are needed from a full
        // bar.
        if (Object.gameObject.tag == "PoliceCar2" && ManagerGame.GetComponent<ManagerGame>().ImageHealth.fillAmount <= 1)
        {
            GameObject.Find("ManagerGame").GetComponent<ManagerGame>().ImageHealth.fillAmount -= 0.07f;

            if (!LevelOver && ManagerGame.GetComponent<ManagerGame>().ImageHealth.fillAmount <= 0)
            {
                PoliceMan.SetActive(true);
                PoliceMan2.SetActive(true);
                PanelGamePlay.SetActive(false);
                PoliceManCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                PoliceManCar2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                TheafCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                PoliceManCar.GetComponent<CarController>().enabled = false;
                PoliceManCar2.GetComponent<CarController>().enabled = false;




                ManagerGame.GetComponent<ManagerGame>().FuntionGameOver();
                LevelOver = true;
            }

        }



    }

}
