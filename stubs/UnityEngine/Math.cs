// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the vector, rotation,
// colour and rectangle values, Mathf, Random and Time, as the game's scripts use them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);

		public float magnitude => (float) Math.Sqrt(x * x + y * y + z * z);

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public Vector3 normalized => magnitude > 1e-6f ? this / magnitude : new Vector3();

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator - (Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator / (Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString () => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		/// <summary>Rotates a vector.</summary>
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		static Quaternion Axis (Vector3 axis, float degrees)
		{
			float half = degrees * (float) Math.PI / 360;
			Vector3 a = axis * (float) Math.Sin(half);
			return new Quaternion(a.x, a.y, a.z, (float) Math.Cos(half));
		}

		/// <summary>Unity's order: about z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z) => Axis(Vector3.up, y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);

		/// <summary>Turns +z to the forward direction, keeping world up as near up as it can.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (f.magnitude == 0 || r.magnitude == 0)
				return identity;
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float) Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float) Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float) Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float) Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		/// <summary>Turns from a towards b by the fraction t, clamped to 0..1, the short way round.</summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f)
			{
				double angle = Math.Acos(dot), sin = Math.Sin(angle);
				wa = (float) (Math.Sin((1 - t) * angle) / sin);
				wb = (float) (Math.Sin(t * angle) / sin);
			}
			Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = (float) Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);

		public static Color green => new Color(0, 1, 0, 1);

		public static Color cyan => new Color(0, 1, 1, 1);

		/// <summary>
		/// Unity prints a colour as RGBA(r, g, b, a) with three decimals, while this stub prints
		/// (r, g, b, a) with up to two, which is what Host's show writes.
		/// </summary>
		public override string ToString () => string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains (float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

		/// <summary>
		/// Unity prints a Rect with x:, y:, width: and height: labels, while this stub prints x,y
		/// widthxheight, such as 0,0 200x200.
		/// </summary>
		public override string ToString () => string.Format("{0:0.#},{1:0.#} {2:0.#}x{3:0.#}", x, y, width, height);
	}

	public static class Mathf
	{
		/// <summary>Halves go to the even neighbour, as in Unity.</summary>
		public static float Round (float f) => (float) Math.Round(f);
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();

		/// <summary>The int form never gives max.</summary>
		public static int Range (int min, int max) => max <= min ? min : source.Next(min, max);

		/// <summary>
		/// NextDouble stays below 1, so this never returns max exactly, while Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range (float min, float max) => min + (float) source.NextDouble() * (max - min);
	}

	public static class Time
	{
		/// <summary>Every frame is a fixed 0.02 s.</summary>
		public static float deltaTime => 0.02f;
	}
}
