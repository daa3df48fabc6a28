// Stand-in for the Facebook SDK's initializer component, which ManagerAds requires: it does nothing.
using UnityEngine;

public class FBInitializer : MonoBehaviour
{
}
