// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: scenes, the screen, saved
// settings, the waits a coroutine yields, and the touches and keys the example feeds in.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static int loadedLevel { get; internal set; }

		/// <summary>The scene opens at the end of this frame.</summary>
		public static void LoadLevel (string name)
		{
			Runtime.pendingLevel = name;
		}

		public static void LoadLevel (int index)
		{
			Runtime.pendingLevel = Runtime.scenes[index].Key;
		}

		/// <summary>The progress rises over a few frames; then the scene opens.</summary>
		public static AsyncOperation LoadLevelAsync (string name)
		{
			return Runtime.loading = new AsyncOperation { level = name };
		}

		/// <summary>Every level is local, so each has fully streamed.</summary>
		public static float GetStreamProgressForLevel (int index)
		{
			return 1;
		}

		public static void Quit ()
		{
			Runtime.Log("quit");
		}

		public static void OpenURL (string url)
		{
			Runtime.Log("url " + url);
		}
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;

		public static float dpi;

		public static bool fullScreen { get; set; } = true;

		public static Resolution currentResolution => new Resolution { width = width, height = height };
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly double until;

		public WaitForSeconds (float seconds)
		{
			until = Runtime.time + seconds - 1e-6;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal bool done;
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal string level;

		public bool isDone { get; internal set; }

		public float progress { get; internal set; }
	}

	public enum TouchPhase
	{
		Began
	}

	public enum KeyCode
	{
		None, Escape
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The example sets one frame's touches and key.</summary>
	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static KeyCode key;

		public static int touchCount => current.Length;

		public static Touch[] touches => current;

		public static Touch GetTouch (int index) => current[index];

		public static bool GetKeyDown (KeyCode code) => code == key;
	}
}
