// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: objects, components and
// the transform hierarchy, with Unity 3's own active flag on each object, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>A null or destroyed object counts as false.</summary>
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>Clones a game object, or the object of a component, with its children and components.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Runtime.Log("spawn " + clone.name);
			Runtime.AwakePending();
			return original is Component ? (Object) clone.GetComponent(original.GetType()) : clone;
		}

		public static void Destroy (Object obj)
		{
			Destroy(obj, 0);
		}

		/// <summary>The object goes at the end of the first frame that is t seconds on.</summary>
		public static void Destroy (Object obj, float t)
		{
			Runtime.destroys.Add(new KeyValuePair<double, GameObject>(Runtime.time + t, (GameObject) obj));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		/// <summary>The old shortcut for the game object's own active flag.</summary>
		public bool active { get => gameObject.active; set => gameObject.active = value; }

		public Animation animation => (Animation) GetComponent(typeof(Animation));

		public AudioSource audio => (AudioSource) GetComponent(typeof(AudioSource));

		public Rigidbody rigidbody => (Rigidbody) GetComponent(typeof(Rigidbody));

		public ParticleEmitter particleEmitter => (ParticleEmitter) GetComponent(typeof(ParticleEmitter));

		public Light light => (Light) GetComponent(typeof(Light));

		public GUITexture guiTexture => (GUITexture) GetComponent(typeof(GUITexture));

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent(type);
		}

		internal Component Copy ()
		{
			Component copy = (Component) MemberwiseClone();
			if (copy is MonoBehaviour behaviour)
				behaviour.awoken = behaviour.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Runtime.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine_Auto (IEnumerator routine)
		{
			return Runtime.StartCoroutine(this, routine);
		}

		public static void print (object message)
		{
			Runtime.Log("print " + message);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component>();

		bool activeSelf = true;

		/// <summary>A new object belongs to the scene that is open (the example keeps prefabs out with KeepOut).</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Runtime.objects.Add(this);
		}

		/// <summary>This object's own flag: it runs, and Find finds it, while the flag is on.</summary>
		public bool active
		{
			get => activeSelf;
			set
			{
				if (activeSelf == value)
					return;
				activeSelf = value;
				Runtime.Log((value ? "on " : "off ") + name);
			}
		}

		public void SetActiveRecursively (bool state)
		{
			active = state;
			foreach (Transform child in transform)
				child.gameObject.SetActiveRecursively(state);
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public Component[] GetComponents (Type type)
		{
			return components.FindAll(type.IsInstanceOfType).ToArray();
		}

		/// <summary>Stand-in only: how the example puts the scripts on the objects of its scenes.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find (string name)
		{
			return Runtime.objects.Find(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Runtime.objects.Find(o => o.activeSelf && o.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag(tag);
		}

		/// <summary>Stand-in only: takes this object and its children out of the scene, as a prefab.</summary>
		public GameObject KeepOut ()
		{
			Runtime.objects.Remove(this);
			foreach (Transform child in transform)
				child.gameObject.KeepOut();
			return this;
		}

		internal void MarkDestroyed ()
		{
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component clone = c.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	/// <summary>Position, rotation and scale; world values follow the parents' (their scale aside).</summary>
	public sealed class Transform : Component, IEnumerable
	{
		Transform parentTransform;

		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting a parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		/// <summary>Moves in the object's own space.</summary>
		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		/// <summary>The direct children, as they are when the walk starts.</summary>
		public IEnumerator GetEnumerator ()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
