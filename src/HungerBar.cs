/*
 * Drains an animal's hunger each frame and draws it as a label below the animal while the object
 * named FPS Player is within 20 units. Once hunger falls just below zero, a death coroutine
 * starts. It plays an animation, disables Waypoint, shows and clears a message, disables this
 * component and the rigidbody, and lowers the controller's animal count.
 */
using UnityEngine;

using System;

using System.Collections;



[Serializable]
public class HungerBar : MonoBehaviour
{
	public float hunger = 100f;
	
	public int yOffset = 20;
	
	private Vector3 screenPos;
	
	public GUIStyle myStyle;
	
	public Transform other;
	
	public float dist;
	
	public tk2dTextMesh animalDiedText;
	
	private bool playOnce;
	
	public string animationToPlay;

	public virtual void Start ()
	{
		other = GameObject.Find("FPS Player").transform;
		playOnce = true;
	}

	public virtual void Update ()
	{
		dist = Vector3.Distance(other.transform.position, transform.position);
		screenPos = Camera.main.WorldToScreenPoint(transform.position);
		// Hunger drops by 0.05 to 0.1 per second, so a full 100 lasts roughly 1000 to 2000
		// seconds.
		hunger -= Time.deltaTime * UnityEngine.Random.Range(0.05f, 0.1f);
		if (hunger > 100f)
		{
			hunger = 100;
		}
		// Death starts only inside the narrow band just below zero, and playOnce limits it to one
		// start.
		if ((hunger < 0f) && (hunger > -0.05f) && playOnce)
		{
			playOnce = false;
			StartCoroutine_Auto(Die());
		}
	}

	public virtual void OnGUI ()
	{
		if ((dist < 20) && !(hunger <= 0))
		{
			GUI.Label(new Rect(screenPos.x, screenPos.y + yOffset, 100, 25), "Hunger: " + hunger.ToString("F0"), myStyle);
		}
	}

	public virtual IEnumerator Die ()
	{
		animation.Play(animationToPlay);
		if ((Waypoint) GetComponent(typeof(Waypoint)))
		{
			((Waypoint) GetComponent(typeof(Waypoint))).enabled = false;
		}
		yield return new WaitForSeconds(2);
		animalDiedText.text = "A " + transform.name + " has died!!";
		animalDiedText.Commit();
		yield return new WaitForSeconds(2);
		animalDiedText.text = String.Empty;
		animalDiedText.Commit();
		((HungerBar) GetComponent(typeof(HungerBar))).enabled = false;
		rigidbody.active = false;
		((MainLevels_Manager) GameObject.Find("_Controller").GetComponent(typeof(MainLevels_Manager))).numberOfAnimals = ((MainLevels_Manager) GameObject.Find("_Controller").GetComponent(typeof(MainLevels_Manager))).numberOfAnimals - 1;
	}
}
