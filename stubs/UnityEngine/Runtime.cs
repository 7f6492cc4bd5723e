// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the player loop. Stand-in
// only: the example registers its scenes here, runs frames, sets the input and reads the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		/// <summary>Where the log goes: scene loads, sounds, animations, objects on and off, spawns, destroys, URLs, quit, purchases, print.</summary>
		public static TextWriter output = Console.Out;

		/// <summary>The objects of the open scene, prefabs aside.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>Game time in seconds at the frame that runs: 0.02 s a frame.</summary>
		public static double time { get; private set; }

		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<KeyValuePair<double, GameObject>> destroys = new List<KeyValuePair<double, GameObject>>();
		internal static string pendingLevel;
		internal static AsyncOperation loading;

		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Type[] colliderArgument = { typeof(Collider) };
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static long frame;
		static bool building;

		public static void Log (string line)
		{
			if (!building)
				output.WriteLine(line);
		}

		/// <summary>A fresh start: no scenes, objects or saved settings, time 0, the random source seeded.</summary>
		public static void Reset (int seed)
		{
			Load(null);
			scenes.Clear();
			PlayerPrefs.ints.Clear();
			Random.source = new System.Random(seed);
			frame = 0;
			time = 0;
		}

		/// <summary>Scenes are registered in build order; the builder makes the scene's objects.</summary>
		public static void AddScene (string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>Drops the open scene, builds the named one and wakes its objects.</summary>
		public static void Load (string name)
		{
			pendingLevel = null;
			loading = null;
			objects.ForEach(o => o.MarkDestroyed());
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			touching.Clear();
			GUI.drawn.Clear();
			RenderSettings.fog = false;
			RenderSettings.fogColor = new Color();
			RenderSettings.fogDensity = 0;
			RenderSettings.skybox = null;
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0)
				return;
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Log("load " + name);
			building = true;
			scenes[index].Value();
			building = false;
			AwakePending();
		}

		/// <summary>One frame: Start, FixedUpdate and triggers, Update, coroutines, LateUpdate, OnGUI, then destroys and a level load.</summary>
		public static void Frame ()
		{
			AwakePending();
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
			{
				if (Runs(b) && !b.started)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine)
						StartCoroutine(b, routine);
				}
			}
			Send(live, "FixedUpdate");
			Triggers();
			Send(live, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner || !c.owner.gameObject.active)
					c.done = true;
				else if (!Waiting(c.wait))
					Step(c);
				if (c.done)
					coroutines.Remove(c);
			}
			Send(live, "LateUpdate");
			GUI.drawn.Clear();
			Send(live, "OnGUI");
			foreach (KeyValuePair<double, GameObject> d in destroys.ToArray())
			{
				if (d.Key <= time + 1e-9)
				{
					destroys.Remove(d);
					Remove(d.Value);
				}
			}
			if (loading != null && loading.isDone)
				pendingLevel = loading.level;
			else if (loading != null)
			{
				loading.isDone = loading.progress >= 1;
				loading.progress = Math.Min(1, loading.progress + 0.2f);
			}
			time = ++frame * 0.02;
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		/// <summary>One finger touches the screen point (y up) for one frame, then lifts.</summary>
		public static void Tap (float x, float y)
		{
			Input.current = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
			Frame();
			Input.current = new Touch[0];
		}

		/// <summary>A key is pressed for one frame.</summary>
		public static void Press (KeyCode key)
		{
			Input.key = key;
			Frame();
			Input.key = KeyCode.None;
		}

		/// <summary>Calls the method on each script of the object, as Unity's SendMessage.</summary>
		public static void SendMessage (GameObject target, string method)
		{
			foreach (Component c in target.GetComponents(typeof(MonoBehaviour)))
				Call((MonoBehaviour) c, method);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			if (!c.done)
				coroutines.Add(c);
			return c;
		}

		internal static void AwakePending ()
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.awoken && b.gameObject.active && !b.destroyed)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour b)
						list.Add(b);
			return list;
		}

		static bool Runs (MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.active;

		static void Send (List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b))
					Call(b, message);
		}

		static object Call (MonoBehaviour b, string name, params object[] args)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				Type[] parameters = args.Length == 0 ? Type.EmptyTypes : colliderArgument;
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, parameters, null);
			}
			try
			{
				return m?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Log("error in " + type.Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		static void Step (Coroutine c)
		{
			try
			{
				if (c.routine.MoveNext())
					c.wait = c.routine.Current;
				else
					c.done = true;
			}
			catch (Exception e)
			{
				Log("error in " + c.owner.GetType().Name + " coroutine: " + e);
				c.done = true;
			}
		}

		static bool Waiting (object wait)
		{
			if (wait is WaitForSeconds seconds)
				return time < seconds.until;
			if (wait is Coroutine coroutine)
				return !coroutine.done;
			return wait is AsyncOperation operation && !operation.isDone;
		}

		/// <summary>Pairs of overlapping spheres where one is a trigger: Enter, then Stay each step, then Exit while both are still there.</summary>
		static void Triggers ()
		{
			List<Collider> colliders = new List<Collider>();
			List<Vector3> at = new List<Vector3>();
			foreach (GameObject o in objects)
			{
				if (o.active && o.GetComponent(typeof(Collider)) is Collider c)
				{
					colliders.Add(c);
					at.Add(o.transform.position);
				}
			}
			List<(Collider, Collider)> now = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = at[i] - at[j];
					if ((a.isTrigger || b.isTrigger) && Vector3.Dot(d, d) < (a.radius + b.radius) * (a.radius + b.radius))
						now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Message(a, message, b);
				Message(b, message, a);
			}
			HashSet<(Collider, Collider)> left = touching;
			touching = new HashSet<(Collider, Collider)>(now);
			foreach ((Collider a, Collider b) in left)
			{
				if (!touching.Contains((a, b)) && a && b && a.gameObject.active && b.gameObject.active)
				{
					Message(a, "OnTriggerExit", b);
					Message(b, "OnTriggerExit", a);
				}
			}
		}

		static void Message (Collider target, string message, Collider other)
		{
			foreach (Component c in target.gameObject.GetComponents(typeof(MonoBehaviour)))
				if (Runs((MonoBehaviour) c))
					Call((MonoBehaviour) c, message, other);
		}

		static void Remove (GameObject o)
		{
			if (!o)
				return;
			Log("destroy " + o.name);
			o.transform.parent = null;
			Drop(o);
		}

		static void Drop (GameObject o)
		{
			objects.Remove(o);
			o.MarkDestroyed();
			foreach (Transform child in o.transform)
				Drop(child.gameObject);
		}
	}
}
