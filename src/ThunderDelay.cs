/*
 * Optionally waits the camera distance divided by 340.29 seconds (680.58 units waits 2 seconds),
 * then plays this object's audio and destroys it timeOut seconds later.
 */
using System;

using System.Collections;

using UnityEngine;



[Serializable]
public class ThunderDelay : MonoBehaviour
{
	public bool delaySound = true;
	
	public float timeOut = 6f;

	public virtual IEnumerator Start ()
	{
		if (delaySound)
		{
			yield return new WaitForSeconds(Vector3.Distance(GameObject.FindWithTag("MainCamera").transform.position, transform.position) / 340.29f);
		}
		audio.Play();
		Destroy(gameObject, timeOut);
	}
}
