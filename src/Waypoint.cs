/*
 * Moves an object forward through waypoint transforms by switching between two states. Slow scales
 * speed by inertia each step, and once speed stays at or below minSpeed for longer than stopTime,
 * it switches to Accell. Accell turns toward the current waypoint and speeds up. Entering any
 * trigger switches back to Slow and advances to the next waypoint, wrapping around to the first.
 */
using UnityEngine;

using System;



[Serializable]
public class Waypoint : MonoBehaviour
{
	public float accel = 0.8f;
	
	public float inertia = 0.9f;
	
	public float speedLimit = 10f;
	
	public float minSpeed = 1f;
	
	public float stopTime = 1f;
	
	public float rotationDamping = 6f;
	
	public bool smoothRotation = true;
	
	public Transform[] waypoints;
	
	public string animPlayOnStop;
	
	public GameObject Player;
	
	private Transform waypoint;
	
	private int WPindexPointer = 0;
	
	private float currentSpeed = 0f;
	
	private int functionState;
	
	private bool accelState = false;
	
	private bool slowState = false;
	
	public float callFunction = 0f;
	
	public float timer;

	public virtual void Start ()
	{
		functionState = 1;
		Player = GameObject.FindGameObjectWithTag("Player");
	}

	public virtual void FixedUpdate ()
	{
		if (functionState == 0)
		{
			Accell();
		}
		if (functionState == 1)
		{
			Slow();
		}
		// The target is read after the state step, so an index advanced by OnTriggerEnter takes
		// effect on the next step.
		waypoint = waypoints[WPindexPointer];
		callFunction = 0;
	}

	public virtual void Accell ()
	{
		if (animation["walk"])
		{
			animation.CrossFade("walk");
		}
		else
		{
			animation.CrossFade("littleMove");
		}
		if (accelState == false)
		{
			accelState = true;
			slowState = false;
		}
		if (waypoint && smoothRotation)
		{
			Quaternion rotation = Quaternion.LookRotation(waypoint.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
		}
		// Speed grows by accel squared each step, which is 0.64 at the default of 0.8. The clamp
		// comes after the move, so a single step can go faster than speedLimit.
		currentSpeed += accel * accel;
		transform.Translate(0, 0, Time.deltaTime * currentSpeed);
		if (currentSpeed > speedLimit)
		{
			currentSpeed = speedLimit;
		}
	}

	public virtual void Slow ()
	{
		animation.CrossFade(animPlayOnStop);
		if (slowState == false)
		{
			accelState = false;
			slowState = true;
		}
		currentSpeed *= inertia;
		transform.Translate(0, 0, Time.deltaTime * currentSpeed);
		if (currentSpeed <= minSpeed)
		{
			currentSpeed = 0;
			timer += Time.deltaTime;
			if (timer > stopTime)
			{
				functionState = 0;
				timer = 0;
			}
		}
	}

	public virtual void OnTriggerEnter ( Collider other )
	{
		functionState = 1;
		WPindexPointer++;
		if (WPindexPointer >= waypoints.Length)
		{
			WPindexPointer = 0;
		}
	}
}
