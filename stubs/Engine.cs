// A plain stand-in for the Unity 4 engine, which is not rebuilt: the engine's own part that the
// scripts rely on (the scene, frames, messages, coroutines, and the contacts and input that the
// host feeds). Not a Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
		}

		/// <summary>The live objects, in creation order.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		internal static int frame;
		internal static Dictionary<string, int> held = new Dictionary<string, int>();
		internal static List<int> touches = new List<int>();
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		/// <summary>Empties the scene and sets time, input, gravity, prefs and level back.</summary>
		public static void Reset () {
			objects.Clear();
			routines.Clear();
			frame = 0;
			held.Clear();
			touches.Clear();
			ignored.Clear();
			Input.mousePosition = Vector3.zero;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
		}

		/// <summary>
		/// One frame of 0.02 s: Start, FixedUpdate, physics, Update, coroutines. Without physics it
		/// is a frame in which no physics step runs, as at a frame rate above 50 a second.
		/// </summary>
		public static void Frame (bool physics = true) {
			frame++;
			foreach (var b in Behaviours<MonoBehaviour>()) {
				if (!b.started && Runs(b)) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (var b in Behaviours<MonoBehaviour>())
				if (Runs(b) && physics)
					Call(b, "FixedUpdate", null);
			foreach (var r in Behaviours<Rigidbody>()) {
				if (!r.isKinematic && r.gameObject.Live && physics) {
					r.velocity += Physics.gravity * Time.deltaTime;
					r.transform.position += r.velocity * Time.deltaTime;
				}
			}
			foreach (var a in Behaviours<NavMeshAgent>()) {
				if (!Runs(a))
					a.walking = false;
				else if (a.walking)
					a.transform.position = Vector3.MoveTowards(a.transform.position, a.destination, a.speed * Time.deltaTime);
			}
			foreach (var b in Behaviours<MonoBehaviour>())
				if (Runs(b))
					Call(b, "Update", null);
			foreach (var r in routines.ToArray()) {
				if (r.owner.destroyed || !r.owner.gameObject.Live)
					routines.Remove(r);
				else if (Time.time >= r.until - 1e-4 && !Step(r))
					routines.Remove(r);
			}
		}

		/// <summary>Runs whole seconds of frames.</summary>
		public static void Run (float seconds) {
			for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
				Frame();
		}

		static bool Runs (Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.Live; }

		static List<T> Behaviours<T> () where T : Component {
			var all = new List<T>();
			foreach (var o in objects.ToArray())
				foreach (var c in o.components.ToArray())
					if (c is T t)
						all.Add(t);
			return all;
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			if (Step(r))
				routines.Add(r);
		}

		static bool Step (Routine r) {
			if (!r.body.MoveNext())
				return false;
			r.until = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
			return true;
		}

		/// <summary>
		/// Calls the method of that name, with no argument or with arg, on one behaviour; one that
		/// returns IEnumerator starts as a coroutine. False where it has no such method.
		/// </summary>
		static bool Call (MonoBehaviour b, string name, object arg) {
			foreach (var m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				var p = m.GetParameters();
				if (m.Name != name || p.Length > 1 || (p.Length == 1 && arg == null))
					continue;
				var result = m.Invoke(b, p.Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator e)
					StartCoroutine(b, e);
				return true;
			}
			return false;
		}

		/// <summary>SendMessage: every MonoBehaviour of the object.</summary>
		internal static bool Send (GameObject go, string name, object arg, bool requireReceiver) {
			var got = false;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed)
					got |= Call(b, name, arg);
			if (!got && requireReceiver)
				Console.Error.WriteLine(name + " has no receiver!");
			return got;
		}

		/// <summary>The host's physics: a collision of a and b, told to both.</summary>
		public static void Collide (GameObject a, GameObject b) {
			if (ignored.Contains((a.GetComponent<Collider>(), b.GetComponent<Collider>())))
				return;
			var va = a.GetComponent(typeof(Rigidbody)) is Rigidbody ra ? ra.velocity : Vector3.zero;
			var vb = b.GetComponent(typeof(Rigidbody)) is Rigidbody rb ? rb.velocity : Vector3.zero;
			Send(a, "OnCollisionEnter", new Collision(b, vb - va), false);
			Send(b, "OnCollisionEnter", new Collision(a, va - vb), false);
		}

		/// <summary>The host's physics: other enters the trigger; both are told.</summary>
		public static void Enter (GameObject trigger, GameObject other) { Touching(trigger, other, "OnTriggerEnter"); }

		public static void Exit (GameObject trigger, GameObject other) { Touching(trigger, other, "OnTriggerExit"); }

		static void Touching (GameObject trigger, GameObject other, string message) {
			Send(trigger, message, other.GetComponent(typeof(Collider)), false);
			Send(other, message, trigger.GetComponent(typeof(Collider)), false);
		}

		/// <summary>The host's devices: a button, key ("Space", "A") or mouse button ("mouse 0").</summary>
		public static void Press (string name) { held[name] = frame + 1; }

		public static void Release (string name) { held.Remove(name); }

		/// <summary>Puts a finger down (it Began on the next frame), or lifts the newest one.</summary>
		public static void Touch (bool down) {
			if (down)
				touches.Add(frame + 1);
			else if (touches.Count > 0)
				touches.RemoveAt(touches.Count - 1);
		}
	}
}
