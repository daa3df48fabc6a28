/*
 * Three values, Center, Right and Left, numbered 1 to 3, so the default zero has no name.
 */
using UnityEngine;

public enum WayMove
{
    Center = 1,
    Right = 2,
    Left = 3
}
