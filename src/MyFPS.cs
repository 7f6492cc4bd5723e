using UnityEngine;

/// <summary>
/// The player's touch control for control scheme 1. MainLevels_Manager only switches it on and off.
/// </summary>
public class MyFPS : MonoBehaviour
{
}
