/*
 * An empty MonoBehaviour with only a constructor and an empty Main.
 */
using UnityEngine;

[System.Serializable]
public class Level_Controllernew : MonoBehaviour
{
    	public Level_Controllernew(){}
	public virtual void Main() {}
}
