// Stand-in for the mobile standard assets' Joystick script: the game only switches it on and off.
using UnityEngine;

public class Joystick : MonoBehaviour
{
}
