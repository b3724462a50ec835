// Stand-in for the Unity engine's scene objects and components (Unity can't run here): just what
// the game's scripts call, in Unity 4's API, each doing its plain work in the scene that Engine
// plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		// Clones the GameObject with a copy of each component, and returns the clone's counterpart
		// of original.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, the clone is always active and gets no copies of child objects, and
			// its components are shallow copies whose reference fields point where the original's
			// do.
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(from.name + "(Clone)");
			clone.components.Clear();
			foreach (Component c in from.components)
				clone.Add((Component)c.MemberwiseClone());
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is GameObject ? clone : clone.components[from.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj, float t)
		{
			// Only a GameObject is accepted here; a component throws on the cast, where Unity
			// removes just that component.
			Engine.destroys.Add(((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.objects.Add(this);
		}

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		internal void Add(Component c)
		{
			c.gameObject = this;
			if (c is Transform t)
				transform = t;
			components.Add(c);
			// Unity sends Awake before OnEnable; this stub sends OnEnable alone.
			if (activeSelf && c is MonoBehaviour mb)
				Engine.Send(mb, "OnEnable");
		}

		// Fills the new component's empty public GUIStyle fields, as Unity's serializer does.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			foreach (FieldInfo f in typeof(T).GetFields())
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
					f.SetValue(c, new GUIStyle { name = f.Name });
			Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name); }

		internal void Kill()
		{
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }

		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// A plain field: moving or turning a parent leaves its children where they are, unlike
		/// Unity.
		/// </summary>
		public Transform parent;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		// About its own axes.
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(new Vector3(x, y, z)); }

		// A child of any state, active or not.
		public Transform Find(string name)
		{
			GameObject child = Engine.objects.FirstOrDefault(g => g.transform.parent == this && g.name == name);
			return child ? child.transform : null;
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
		public void Invoke(string method, float seconds) { Engine.invokes.Add((this, method, Time.time + seconds)); }
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 p) { position = p; }
		// Mass 1.
		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class Collider : Component { }

	public static class Physics
	{
		// No collisions are simulated here, so there is nothing to ignore.
		public static void IgnoreCollision(Collider a, Collider b) { }
	}

	public enum WrapMode { Once, Loop }

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
		public int layer;
		internal bool playing;
	}

	public class Animation : Component, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name makes a new state here; Unity gives null.
				if (!states.ContainsKey(name))
					states[name] = new AnimationState { name = name };
				return states[name];
			}
		}

		// Stops the other clips of its layer.
		public void Play(string name)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states.Values)
				o.playing &= o.layer != s.layer;
			s.playing = true;
		}

		public void Stop(string name) { this[name].playing = false; }
		public bool IsPlaying(string name) { return states.ContainsKey(name) && states[name].playing; }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	public class AnimationClip : Object { }
	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Stays playing until Stop, with or without a clip; in Unity it ends with the clip.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
