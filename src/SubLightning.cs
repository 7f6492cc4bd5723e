/*
 * Draws one random lightning branch as a line renderer polyline, with an optional glow particle at
 * each point. Start applies the colour at full alpha and the width, then builds the chain once,
 * stepping along local z until it passes dis.
 */
using System;

using UnityEngine;

using UnityScript.Lang;



[Serializable]
public class SubLightning : MonoBehaviour
{
	public bool pointDown = false;
	
	public Color color = Color.white;
	
	public float width = 0.25f;
	
	public LineRenderer lineRenderer;
	
	public float frequency = 1.5f;
	
	public float jump = 1.5f;
	
	public float dis = 3;
	
	public bool glow = true;
	
	private Vector3[] curPos;

	public virtual void Start ()
	{
		Color color = this.color;
		color.a = 1;
		lineRenderer = ((LineRenderer) GetComponent(typeof(LineRenderer)));
		lineRenderer.SetColors(color, color);
		lineRenderer.SetWidth(width, width);
		UpdateChains();
	}

	public virtual void UpdateChains ()
	{
		// Index starts at 1, so vertex 0 is never set here, and the renderer has one more vertex
		// than curPos has points.
		int index = 1;
		Vector3 chainPos = new Vector3();
		float Znum = 0;
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		if (pointDown)
		{
			transform.eulerAngles = new Vector3(UnityEngine.Random.Range(60, 120), UnityEngine.Random.Range(-180, 180), UnityEngine.Random.Range(-90, 90));
		}
		while (Znum < dis)
		{
			lineRenderer.SetVertexCount(index + 1);
			// Each step moves x and y by at most jump from the previous point and z forward by 0
			// to 1. With dis set to 3, the chain therefore has at least three points.
			Vector3 vector3 = new Vector3(UnityEngine.Random.Range(-jump + chainPos.x, jump + chainPos.x), UnityEngine.Random.Range(-jump + chainPos.y, jump + chainPos.y), UnityEngine.Random.Range(0 + chainPos.z, 1f + chainPos.z));
			Znum = vector3.z;
			lineRenderer.SetPosition(index, vector3);
			index++;
			chainPos = vector3;
			array.Add(chainPos);
		}
		curPos = (Vector3[]) array.ToBuiltin(typeof(Vector3));
		if (glow)
		{
			Glow();
		}
	}

	public virtual void Glow ()
	{
		particleEmitter.ClearParticles();
		particleEmitter.Emit(curPos.Length);
		Particle[] particles = particleEmitter.particles;
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].position = curPos[i];
			// Particles take the colour field directly, not the full-alpha copy made in Start.
			particles[i].color = color;
			particles[i].size = width * 8;
		}
		particleEmitter.particles = particles;
	}

	public virtual void DestroySpark ()
	{
		Destroy(gameObject);
	}
}
