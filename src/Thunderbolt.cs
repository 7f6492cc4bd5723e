/*
 * Builds a jagged lightning bolt going down from this object as a line renderer path, with its
 * length taken from a downward raycast. UpdateBolt runs from Start. It adds points that each fall
 * 1.5 to 3.5 units while x and z wander within jump, and it may create SubLightning sparks and
 * lights as children along the way. Afterwards it adds glow to the points, creates the thunder
 * sound object and schedules its own destruction after timeOut.
 */
using System;

using UnityEngine;

using UnityScript.Lang;



[Serializable]
public class Thunderbolt : MonoBehaviour
{
	public Color color = Color.white;
	
	public float width = 6f;
	
	public LineRenderer lineRenderer;
	
	public float jump = 5f;
	
	public int dis = 20;
	
	public int maxDistance = 120;
	
	public bool sparks = true;
	
	public float spread = 0.1f;
	
	public float timeOut = 0.5f;
	
	public Transform spark;
	
	public bool glow = true;
	
	public bool createLight = false;
	
	public Transform lightningLight;
	
	public Transform thunderSound;
	
	private Vector3[] curPos;

	public virtual void Start ()
	{
		Color color = this.color;
		color.a = 1;
		lineRenderer = ((LineRenderer) GetComponent(typeof(LineRenderer)));
		lineRenderer.SetColors(color, color);
		lineRenderer.SetWidth(width, width);
		UpdateBolt();
	}

	/// <summary>
	/// Color and width reach the line renderer only if set before Start.
	/// </summary>
	public virtual void SetStats (Color color, float width, float jump, int maxDistance, bool sparks, float spread, float timeOut, bool glow, bool createLight)
	{
		this.color = color;
		this.width = width;
		this.jump = jump;
		this.maxDistance = maxDistance;
		this.sparks = sparks;
		this.spread = spread;
		this.timeOut = timeOut;
		this.glow = glow;
		this.createLight = createLight;
	}

	public virtual void UpdateBolt ()
	{
		RaycastHit hit = new RaycastHit();
		int index = 0;
		float Ynum = 0f;
		Vector3 Knot = new Vector3();
		float boltLength = 0f;
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		if (Physics.Raycast(transform.position, -(Vector3.up), out hit, maxDistance))
		{
			// A hit 37.4 units down becomes 39.4, which rounds to a dis of 39, so the bolt reaches
			// just past the hit point. With no hit, maxDistance is used.
			dis = (int) Mathf.Round(hit.distance + 2);
		}
		else
		{
			dis = maxDistance;
		}
		// Ynum holds the height of the last point. The loop ends once that height reaches -dis, so
		// the final point can go less than 3.5 units beyond it.
		while (Ynum > -dis)
		{
			lineRenderer.SetVertexCount(index + 1);
			Vector3 vector3 = new Vector3(UnityEngine.Random.Range(-jump + Knot.x, jump + Knot.x), UnityEngine.Random.Range(-3.5f, -1.5f), UnityEngine.Random.Range(-jump + Knot.z, jump + Knot.z));
			boltLength += vector3.y;
			vector3.y = vector3.y + Ynum;
			Ynum = vector3.y;
			lineRenderer.SetPosition(index, vector3);
			// Range(-1, spread) is positive with a chance of spread / (1 + spread), which is about
			// 9% at the default of 0.1.
			if (sparks && UnityEngine.Random.Range(-1f, spread) > 0)
			{
				Transform sparkTransform = (Transform) UnityEngine.Object.Instantiate(spark, this.transform.position, this.transform.rotation);
				SubLightning subLightning = (SubLightning) sparkTransform.GetComponent(typeof(SubLightning));
				sparkTransform.parent = this.transform;
				// The spark is parented before it is placed, so the point becomes a local offset.
				// Its frequency field receives timeOut.
				sparkTransform.localPosition = vector3;
				subLightning.color = color;
				subLightning.frequency = timeOut;
			}
			// boltLength sums the drops as negative values, so one light is placed after each 20
			// or more units of descent.
			if ((boltLength < -20f) && createLight)
			{
				Transform lightTransform = (Transform) UnityEngine.Object.Instantiate(lightningLight, this.transform.position, this.transform.rotation);
				lightTransform.parent = this.transform;
				lightTransform.localPosition = vector3;
				lightTransform.light.color = color;
				boltLength = 0;
			}
			index++;
			Knot = vector3;
			array.Add(Knot);
		}
		// Index starts at 0 here, so curPos has one entry for each vertex.
		curPos = (Vector3[]) array.ToBuiltin(typeof(Vector3));
		if (glow)
		{
			Glow();
		}
		UnityEngine.Object.Instantiate(thunderSound, transform.position, transform.rotation);
		Destroy(gameObject, timeOut);
	}

	public virtual void Glow ()
	{
		particleEmitter.ClearParticles();
		particleEmitter.Emit(curPos.Length);
		Particle[] particles = particleEmitter.particles;
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].position = curPos[i];
			particles[i].color = color;
			particles[i].size = width * 8;
		}
		particleEmitter.particles = particles;
	}
}
