// A plain stand-in for the Unity 4 engine, which is not rebuilt: the components, devices and
// services that the scripts call, kept plain, with only the members that they call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 s in every frame. In Unity, deltaTime during Update follows the real frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Engine.frame * 0.02f; } }
	}

	public enum KeyCode { Space, A }

	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>Reads what the host fed through Engine.Press, Release and Touch.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return Engine.touches.Count; } }

		public static bool GetButton (string buttonName) { return Engine.held.ContainsKey(buttonName); }

		public static bool GetButtonDown (string buttonName) {
			return Engine.held.TryGetValue(buttonName, out var f) && f == Engine.frame;
		}

		public static bool GetKeyDown (KeyCode key) { return GetButtonDown(key.ToString()); }

		public static bool GetMouseButtonDown (int button) { return GetButtonDown("mouse " + button); }

		public static Touch GetTouch (int index) {
			return new Touch { phase = Engine.touches[index] == Engine.frame ? TouchPhase.Began : TouchPhase.Stationary };
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static void IgnoreCollision (Collider a, Collider b) {
			Engine.ignored.Add((a, b));
			Engine.ignored.Add((b, a));
		}

		/// <summary>There are no meshes here, only the ground plane y = 0.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			var t = ray.direction.y == 0 ? -1 : -ray.origin.y / ray.direction.y;
			if (t < 0)
				return false;
			hit.point = ray.origin + ray.direction * t;
			return true;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Vector3 impactForceSum;

		internal Collision (GameObject other, Vector3 impact) {
			gameObject = other;
			collider = other.GetComponent<Collider>();
			impactForceSum = impact;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>A force on a body of mass 1 over one physics step.</summary>
		public void AddForce (Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		string last;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play (string animation) { last = animation; }
		public void CrossFade (string animation) { last = animation; }
		/// <summary>
		/// Stays true after Play or CrossFade until another clip is named. Unity reports false once
		/// the clip has ended.
		/// </summary>
		public bool IsPlaying (string name) { return last == name; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true until Stop, while Unity clears it when the clip ends; PlayOneShot
		/// changes nothing here.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		internal bool walking;

		public Vector3 destination { get { return target; } set { SetDestination(value); } }

		public bool SetDestination (Vector3 target) {
			this.target = target;
			walking = true;
			return true;
		}
	}

	public class Camera : Component
	{
		public static Camera main {
			get {
				foreach (var o in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (o.GetComponent(typeof(Camera)) is Camera c)
						return c;
				return null;
			}
		}

		/// <summary>The stand-in camera looks straight down, 100 pixels to a world unit.</summary>
		public Ray ScreenPointToRay (Vector3 position) {
			var offset = new Vector3((position.x - Screen.width / 2) / 100, 0, (position.y - Screen.height / 2) / 100);
			return new Ray(transform.position + offset, new Vector3(0, -1, 0));
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only. Unity writes PlayerPrefs to storage that outlasts the run.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) { return ints.TryGetValue(key, out var v) ? v : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
	}

	/// <summary>Scenes are not written, so loading one only names it; there is no browser or window.</summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel (string name) { loadedLevelName = name; }
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit () { Console.WriteLine("Quit"); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
