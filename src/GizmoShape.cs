/*
 * Two shape choices, Cube and Sphere, valued 0 and 1.
 */
using UnityEngine;

public enum GizmoShape
{
    Cube,
    Sphere,
}
