// Stand-in of the Unity engine: the frame loop that a host (example, tests) advances, with the game
// clock, coroutines, Invoke, PlayerPrefs and the log. There is no renderer, sound or physics device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's handle on the engine. Each Frame gives every behaviour on an active object its Start
	/// (once, the first frame it is active) and its Update, then resumes the coroutines and Invoke
	/// calls that are due on the scaled clock.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public bool invoke, dead;
			public double due;
			public int frame;
		}

		public static void Frame(float step)
		{
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.now += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components)
					if (c is MonoBehaviour b) behaviours.Add(b);
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update", null);
			// A routine waits at least one frame, and a wait ends once the scaled clock reaches it
			// (within float rounding of the steps).
			foreach (Routine r in routines.ToArray())
				if (!r.dead && r.frame < Time.frameCount && Time.now >= r.due - 1e-4)
					Resume(r);
			routines.RemoveAll(r => r.dead);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, bool invoke)
		{
			if (!invoke && !owner.gameObject.activeInHierarchy) {
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
				return;
			}
			Routine r = new Routine { owner = owner, body = body, invoke = invoke };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			if (!r.body.MoveNext()) {
				r.dead = true;
				return;
			}
			r.frame = Time.frameCount;
			r.due = Time.now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static IEnumerator Invoked(MonoBehaviour target, string method, float delay)
		{
			yield return new WaitForSeconds(delay);
			Call(target, method, null);
		}

		/// <summary>Switching an object off stops its behaviours' coroutines, but not their Invoke calls.</summary>
		internal static void StopCoroutines(GameObject owner)
		{
			foreach (Routine r in routines)
				if (r.owner.gameObject == owner && !r.invoke) r.dead = true;
		}

		/// <summary>Calls a method by name, private ones too, with the value if it takes one.</summary>
		internal static void Call(Component target, string method, object value)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.Name == method && m.GetParameters().Length == args.Length) {
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
		}

		/// <summary>Ends the scene: its objects stop running, Find no longer finds them.</summary>
		internal static void Unload()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			foreach (Routine r in routines) r.dead = true;
		}
	}

	public static class Time {
		internal static double now;
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
		public static int frameCount { get; internal set; }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Scenes load at once here, so a routine that waits on one goes on the next frame.</summary>
	public class AsyncOperation {
	}

	/// <summary>An in-memory store: it lasts as long as the process.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
	}

	public static class Mathf {
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	}
}
