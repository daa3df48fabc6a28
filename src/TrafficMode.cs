/*
 * Three traffic states, Go, Wait and Stop, numbered 1 to 3, so the default zero has no name.
 */
using UnityEngine;

public enum TrafficMode
{
    Go = 1,
    Wait = 2,
    Stop = 3
}
