/*
 * An empty MonoBehaviour component that defines no fields or behavior.
 */
using UnityEngine;

public class Bubble : MonoBehaviour
{
}
