// A plain stand-in for the Unity 4 engine, which is not rebuilt: objects, components and the
// scene graph, with only the members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Gone (Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator == (Object a, Object b) {
			return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return !Gone(o); }

		/// <summary>
		/// Clones a GameObject with its children and components, copying each component field by
		/// field; references into the cloned hierarchy point at the clones, as in the engine.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var root = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			var delta = position - root.transform.position;
			foreach (var go in root.Tree()) {
				var copy = new GameObject(go.name + (go == root ? "(Clone)" : ""), false) { tag = go.tag, activeSelf = go.activeSelf };
				map[go] = copy;
				foreach (var c in go.components) {
					// Every field is copied, private and unserialized ones too. Unity's
					// Instantiate copies only serialized fields, so the rest start at their
					// initial values there.
					var cc = c.Copy();
					if (cc is MonoBehaviour mb)
						mb.started = false;
					map[c] = cc;
					copy.components.Add(cc);
					made.Add(cc);
				}
			}
			foreach (var c in made)
				for (var t = c.GetType(); t != typeof(object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var to))
							f.SetValue(c, to);
			var clone = (GameObject)map[root];
			foreach (var go in clone.Tree())
				go.transform.position += delta;
			clone.transform.rotation = rotation;
			clone.transform.parent = null;
			// The clone is always made active here. Unity gives a clone the active state of its
			// original, so cloning an inactive object yields an inactive one.
			clone.activeSelf = true;
			return clone;
		}

		/// <summary>
		/// A GameObject leaves the scene with its children; a component leaves its object.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject go) {
				foreach (var g in go.Tree()) {
					g.destroyed = true;
					Engine.objects.Remove(g);
				}
			}
			else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) : this(name, true) {
		}

		internal GameObject (string name, bool withTransform) {
			this.name = name;
			Engine.objects.Add(this);
			if (withTransform)
				AddComponent<Transform>();
		}

		public bool active { get { return Live; } set { activeSelf = value; } }
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>Active itself and under active parents, and not destroyed.</summary>
		internal bool Live {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.Live); }
		}

		internal IEnumerable<GameObject> Children {
			get {
				foreach (var o in Engine.objects.ToArray())
					if (o.transform.parent != null && o.transform.parent.gameObject == this)
						yield return o;
			}
		}

		internal List<GameObject> Tree () {
			var all = new List<GameObject> { this };
			foreach (var c in Children)
				all.AddRange(c.Tree());
			return all;
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent (Type type) {
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public bool CompareTag (string tag) { return this.tag == tag; }

		public void SendMessage (string methodName) { Engine.Send(this, methodName, null, true); }

		public void BroadcastMessage (string methodName) {
			var got = false;
			foreach (var g in Tree())
				if (g == this || g.Live)
					got |= Engine.Send(g, methodName, null, false);
			if (!got)
				Console.Error.WriteLine(methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			var all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(o => o.Live && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal Component Copy () { return (Component)MemberwiseClone(); }

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public bool CompareTag (string tag) { return gameObject.CompareTag(tag); }
		public void SendMessage (string methodName) { gameObject.SendMessage(methodName); }
		public void BroadcastMessage (string methodName) { gameObject.BroadcastMessage(methodName); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A world position only: a child keeps its place when its parent moves, unlike Unity,
		/// where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public void Rotate (Vector3 eulerAngles) {
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		/// <summary>Turns the rotation about a world axis by angle degrees.</summary>
		public void RotateAround (Vector3 axis, float angle) {
			rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
	}
}
