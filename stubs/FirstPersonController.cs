// Plain stand-in for the first-person controller asset, not the real thing: there is no body or
// mouse look to drive, and the scripts only switch it on and off.
using UnityEngine;

public class FirstPersonController : MonoBehaviour
{
}
