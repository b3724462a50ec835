// Stand-in for Unity's player loop (Unity can't run here), the host's side of it: Start(level)
// builds a level through builder, Frame() plays one frame of 0.02 s, Tap and Press give input for
// the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<int> builder;
		public static bool quit;
		public static readonly List<string> drawn = new List<string>();
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static Vector2? tap;
		internal static KeyCode? key;
		internal static int? level;
		internal static readonly List<(MonoBehaviour mb, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
		static readonly List<(MonoBehaviour mb, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void Tap(float x, float y) { tap = new Vector2(x, y); }
		public static void Press(KeyCode k) { key = k; }

		// A fresh run: empty scene, time 0, then the level is built.
		public static void Start(int first)
		{
			invokes.Clear();
			destroys.Clear();
			coroutines.Clear();
			started.Clear();
			drawn.Clear();
			tap = null;
			key = null;
			level = null;
			quit = false;
			Time.time = 0;
			Load(first);
		}

		public static void Frame()
		{
			foreach (MonoBehaviour mb in Live())
				if (started.Add(mb))
					Send(mb, "Start");
			foreach (MonoBehaviour mb in Live().Where(started.Contains))
				Send(mb, "Update");
			foreach (GameObject g in objects.Where(g => g.activeSelf).ToList())
			{
				Rigidbody rb = g.GetComponent<Rigidbody>();
				if (rb && rb.constraints != RigidbodyConstraints.FreezeAll)
					rb.position += rb.velocity * Time.deltaTime;
			}
			foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (i.mb)
					Send(i.mb, i.method);
			}
			foreach (var c in coroutines.Where(c => c.due <= Time.time).ToList())
			{
				coroutines.Remove(c);
				if (c.mb)
					Resume(c.mb, c.routine);
			}
			drawn.Clear();
			foreach (MonoBehaviour mb in Live().Where(started.Contains))
				Send(mb, "OnGUI");
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				d.obj.Kill();
			}
			if (level.HasValue)
			{
				int next = level.Value;
				level = null;
				Load(next);
			}
			tap = null;
			key = null;
			Time.time += Time.deltaTime;
		}

		// Every scene object is destroyed, then the host's builder makes the level's.
		static void Load(int l)
		{
			objects.ToList().ForEach(g => g.Kill());
			builder(l);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		// Calls the message by name, public or private, as Unity does.
		internal static void Send(MonoBehaviour mb, string message)
		{
			MethodInfo m = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null)
				m.CreateDelegate<Action>(mb)();
		}

		// Runs the coroutine to its next yield; it goes on once its WaitForSeconds has passed.
		internal static void Resume(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((mb, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}
