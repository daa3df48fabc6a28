/*
 * Starts a chase when a Vehicle-tagged collider enters this trigger. It hides the light effect and
 * both officers, shows both police cars and the mirror, and sets ManagerGame.waqat so Timer's
 * countdown begins. A collision with a PoliceCar or PoliceCar2-tagged object moves the matching
 * police car to its chaser's position.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
public class PoliceCarScript : MonoBehaviour
{

    public GameObject pcar, pcar2, PcarChaser, PcarChaser2;
    public GameObject lightParticle, PoliceMan, PoliceMan2, Mirror;
    GameObject ManagerGame;

    // Use this for initialization
    void Start()
    {
        // Found by name once, so the scene needs an object named ManagerGame that carries that
        // component.
        ManagerGame = GameObject.Find("ManagerGame");
        pcar.SetActive(false);
        pcar2.SetActive(false);
        Mirror.SetActive(false);

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Vehicle")
        {

            ManagerGame.GetComponent<ManagerGame>().waqat = true;
            lightParticle.SetActive(false);
            pcar.SetActive(true);
            pcar2.SetActive(true);
            Mirror.SetActive(true);
            PoliceMan.SetActive(false);
            PoliceMan2.SetActive(false);
            Debug.Log("collision");
        }
    }

    void OnCollisionEnter(Collision Other)
    {
        if (Other.gameObject.tag == "PoliceCar")
        {
            pcar.transform.position = PcarChaser.transform.position;
        }



        if (Other.gameObject.tag == "PoliceCar2")
        {
            pcar2.transform.position = PcarChaser2.transform.position;
        }
    }
}
