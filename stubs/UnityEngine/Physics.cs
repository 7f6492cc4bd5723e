// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: a plain orthographic
// camera looking along +z, sphere colliders, rigidbodies and the ray cast.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>Half the height of the view in world units.</summary>
		public float orthographicSize = 5;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Runtime.objects)
					if (o.active && o.tag == "MainCamera" && o.GetComponent(typeof(Camera)))
						return (Camera) o.GetComponent(typeof(Camera));
				return null;
			}
		}

		float unitsPerPixel => 2 * orthographicSize / Screen.height;

		/// <summary>A screen pixel (y up) to a ray from the camera's plane along +z.</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0) * unitsPerPixel;
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}

		/// <summary>A world point to screen pixels (y up); z is its depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x / unitsPerPixel + Screen.width / 2f, d.y / unitsPerPixel + Screen.height / 2f, d.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	/// <summary>A sphere round the object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
	}

	public static class Physics
	{
		/// <summary>The nearest solid collider of an active object that the ray enters within the distance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit { distance = distance };
			Vector3 d = direction.normalized;
			foreach (GameObject o in Runtime.objects)
			{
				Collider c = o.active ? (Collider) o.GetComponent(typeof(Collider)) : null;
				if (c == null || c.isTrigger)
					continue;
				Vector3 oc = origin - o.transform.position;
				float b = Vector3.Dot(oc, d), disc = b * b - Vector3.Dot(oc, oc) + c.radius * c.radius;
				float t = disc < 0 ? -1 : -b - (float) Math.Sqrt(disc);
				if (t >= 0 && t <= hitInfo.distance)
					hitInfo = new RaycastHit { transform = o.transform, distance = t };
			}
			return hitInfo.transform != null;
		}
	}
}
