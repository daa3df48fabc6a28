/*
 * Appends TextToDisplay to TextUI one character at a time, about 16 characters per second,
 * starting when the object starts; any text already in TextUI stays in front.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TypeWriterEffect : MonoBehaviour
{

    public Text TextUI;
    public string TextToDisplay;
    // Use this for initialization
    void Start()
    {
        StartCoroutine("StartTypeWriterEffect");
    }

    IEnumerator StartTypeWriterEffect()
    {
        foreach (char letter in TextToDisplay.ToCharArray())
        {
            TextUI.text += letter;
            yield return new WaitForSeconds(0.06125f);
        }
    }
}
