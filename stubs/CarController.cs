// Stand-in for the car controller of Unity's standard assets: the game only switches it on and off.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
    }
}
