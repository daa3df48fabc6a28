/*
 * Shows the Hand object when a Player-tagged collider enters this trigger, and hides it again five
 * seconds after the latest entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandMoveScript : MonoBehaviour
{
    public GameObject Hand;
    // Use this for initialization
    void Start()
    {
        Hand.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Hand.SetActive(true);
            // Stopping before restarting resets the countdown, so an earlier timer cannot hide the
            // hand early.
            StopCoroutine("wait");
            StartCoroutine("wait");
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(5);
        Hand.SetActive(false);
    }
}
