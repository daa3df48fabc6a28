/*
 * Awards a pickup when a Vehicle-tagged collider enters this trigger. It adds 1000 to the stored
 * Score, increments ManagerGame.Score, adds 0.1 to the health fill, which Image caps at 1, and
 * shows the stored total.
 */
using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{
    public Text TextScore;
    private float Health2;
    int Heath = 100;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Integer division: Heath goes from 100 to 1 on the first frame, then to 0, and stays 0.
        Heath = Heath / 100;
    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Vehicle")
        {
            PlayerPrefs.GetInt("Score");
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1000);
            GameObject.Find("ManagerGame").GetComponent<ManagerGame>().Score++;
            GameObject.Find("ManagerGame").GetComponent<ManagerGame>().ImageHealth.fillAmount += 0.1f;
            TextScore.text = "Score: " + PlayerPrefs.GetInt("Score").ToString();
            Debug.Log("scores02");
            Debug.Log(GameObject.Find("ManagerGame").GetComponent<ManagerGame>().Score);

        }

    }
}
