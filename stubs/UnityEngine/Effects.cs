// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: sound, animation, lines,
// particles, light and fog keep their state, and a sound that plays or an animation that starts is logged.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			Runtime.Log("sound " + name);
		}
	}

	public enum PlayMode
	{
		StopSameLayer, StopAll
	}

	public class AnimationState
	{
		public static implicit operator bool (AnimationState state) => state != null;
	}

	public class Animation : Behaviour
	{
		/// <summary>Stand-in only: the names of the clips, and the one that plays.</summary>
		public string[] clips = new string[0];
		public string playing;

		public AnimationState this [string name] => Array.IndexOf(clips, name) < 0 ? null : new AnimationState();

		public bool Play (string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			if (!this[animation])
				return false;
			playing = animation;
			Runtime.Log("animation " + this.name + " " + animation);
			return true;
		}

		public void CrossFade (string animation)
		{
			if (animation != playing)
				Play(animation);
		}
	}

	public class LineRenderer : Component
	{
		public Color startColor, endColor;
		public float startWidth, endWidth;
		public Vector3[] positions = new Vector3[0];

		public void SetColors (Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		public void SetWidth (float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetVertexCount (int count)
		{
			Array.Resize(ref positions, count);
		}

		public void SetPosition (int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public struct Particle
	{
		public Vector3 position;
		public Color color;
		public float size;
	}

	public class ParticleEmitter : Component
	{
		Particle[] current = new Particle[0];

		/// <summary>A copy, as in Unity: setting it back applies the changes.</summary>
		public Particle[] particles
		{
			get => (Particle[]) current.Clone();
			set => current = (Particle[]) value.Clone();
		}

		public void ClearParticles ()
		{
			current = new Particle[0];
		}

		public void Emit (int count)
		{
			Array.Resize(ref current, current.Length + count);
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static Material skybox;
	}
}
