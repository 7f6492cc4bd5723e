// Stand-in for the mobile standard assets' FirstPersonControl script: the game only switches it on and off.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour
{
}
