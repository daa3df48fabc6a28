using UnityEngine;
using UnityEngine.UI;
public class ManagerLoading : MonoBehaviour
{

    public Text LoadingText;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Alpha bounces between 0 and 1, taking one second each way, so the text blinks.
        LoadingText.color = new Color(1, 1, 1, Mathf.PingPong(Time.time, 1));
    }
}
