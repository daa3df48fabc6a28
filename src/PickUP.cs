using UnityEngine;

/// <summary>
/// Hides Things when an object tagged "Vehicle1" enters this trigger.
/// </summary>
public class PickUP : MonoBehaviour
{
    public GameObject Things;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Vehicle1")
        {
            Things.gameObject.SetActive(false);
        }
    }
}
