// The engine host's part for the runner, and no more: it places the runner's objects and wires
// their fields as the editor would, runs Start, then feeds one command a line from standard input
// and prints the state after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Runner
{
	/// <summary>
	/// Set by Build and read by Do and State; each Build replaces it.
	/// </summary>
	public static Phys phys;

	/// <summary>
	/// One frame runs before the first print, so every behaviour's Start has run and the clock
	/// reads 0.02 s. After that each line read is one command, until standard input ends.
	/// </summary>
	public static void Main () {
		Build();
		Engine.Frame();
		Console.WriteLine(State());
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Do(line));
	}

	/// <summary>An object with a collider, placed at x, y.</summary>
	public static GameObject Obj (string name, string tag = "Untagged", float x = 0, float y = 0) {
		// Every object gets a Collider, so a collision or trigger on it can hand the other side a
		// collider.
		var go = new GameObject(name) { tag = tag };
		go.AddComponent<Collider>();
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>A segment whose end, tagged Finish, relays DeleteThis to the whole segment.</summary>
	static GameObject Segment (string name, bool active) {
		// End sits at x 10 under the root, so it is live only while the root is. Destroying or
		// cloning the root takes End along with it.
		var root = Obj(name);
		root.SetActive(active);
		var end = Obj("End", "Finish", 10);
		end.transform.parent = root.transform;
		end.AddComponent<ColliderRelay>().principal = root;
		return root;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	public static void Build () {
		// Reset empties the scene, prefs and input first, so Build can run again on a fresh scene.
		Engine.Reset();
		var player = Obj("Player", "Player", 0, 1);
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		player.AddComponent<FinishCleaner>();
		phys = player.AddComponent<Phys>();
		var cam = Obj("Camera", "MainCamera", 0, 0);
		cam.AddComponent<Camera>();
		phys.GameCamera = cam.transform;
		phys.camPosition = Obj("CamPosition", "Untagged", 0, 2).transform;
		phys.CamInversePosition = Obj("CamInversePosition", "Untagged", 0, -2).transform;
		phys.Canvas = Obj("Canvas");
		phys.CanvasAnim = Obj("CanvasAnim");
		phys.CanvasAnim.SetActive(false);
		phys.CheckPoint = Obj("CheckPoint");
		phys.CheckPoint.SetActive(false);
		phys.globo = Obj("globo");
		phys.globo1 = Obj("globo1");
		phys.globo2 = Obj("globo2");
		phys.StartPosition = phys.InicialPos = Obj("Start", "Untagged", 0, 1).transform;
		Obj("CheckpointA", "GameController", -5, 1);
		Obj("CheckpointB", "GameController", 20, 1);
		Obj("Spike", "CHUZO", 10);
		Obj("Obstacle", "Untagged", 15).AddComponent<Perdio>();
		var zone = Obj("SpawnZone", "Untagged", 25).AddComponent<Instancia>();
		zone.PosInstancia = Obj("SpawnPoint", "Untagged", 30);
		zone.PrefabInst = new[] { Segment("SegmentA", false), Segment("SegmentB", false) };
		zone.Ultimate = Segment("Ultimate", false);
		var feint = Obj("Feint", "Untagged", 40).AddComponent<amague>();
		feint.puede = true;
		feint.anim1 = Obj("Anim1");
		feint.anim1.SetActive(false);
		Segment("Segment", true);
		phys.contador = Obj("Contador");
		phys.contador.AddComponent<contador>().player = player.transform;
		phys.AdsManager = Obj("AdsManager");
		phys.AdsManager.AddComponent<AdsManager>();
		phys.Sounds = new[] { Clip("inverted"), Clip("upright") };
		phys.perdio = Clip("perdio");
		phys.StartSound = Clip("start");
		phys.FlipSound = Clip("flip");
		phys.golpe = Clip("golpe");
	}

	/// <summary>The live object of that name, else an inactive one.</summary>
	public static GameObject Find (string name) {
		// Engine.objects holds only undestroyed objects. A live one wins, so an inactive and an
		// active object of one name resolve to the active one; null comes back when no name
		// matches.
		return Engine.objects.Find(o => o.name == name && o.active) ?? Engine.objects.Find(o => o.name == name);
	}

	/// <summary>Runs one command and says the state after it, or what was not understood.</summary>
	public static string Do (string line) {
		// Empty entries are dropped, so extra spaces do no harm and a blank line falls through to
		// the unknown reply.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The second word is looked up for every command. The input commands are tested before the
		// null check, so they need no object.
		var target = w.Length > 1 ? Find(w[1]) : null;
		// Filled only by wait. Run rounds seconds over 0.02, so wait 1 runs 50 frames and wait 0.5
		// runs 25; an unparsable number falls through to the object check.
		float seconds = 0;
		if (w.Length == 1 && w[0] == "Fire1") {
			// Press marks the button for the next frame, so GetButtonDown is true in exactly that
			// frame before the release.
			Engine.Press("Fire1");
			Engine.Frame();
			Engine.Release("Fire1");
		}
		else if (w.Length == 1 && w[0] == "touch2") {
			// Both fingers go down for the same frame, so both read Began in it, and both are
			// lifted afterwards.
			Engine.Touch(true);
			Engine.Touch(true);
			Engine.Frame();
			Engine.Touch(false);
			Engine.Touch(false);
		}
		else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Engine.Run(seconds);
		else if (target == null)
			return "unknown command or object: " + line;
		else if (w.Length == 3 && w[0] == "send")
			target.SendMessage(w[2]);
		else if (w.Length == 2 && w[0] == "hit")
			Engine.Collide(phys.gameObject, target);
		else if (w.Length == 2 && w[0] == "enter")
			Engine.Enter(target, phys.gameObject);
		else
			return "unknown command or object: " + line;
		return State();
	}

	public static string State () {
		// Instantiate suffixes only a clone's root, so each clone counts once. Destroyed clones
		// leave Engine.objects and drop out of the count.
		var made = Engine.objects.FindAll(o => o.name.EndsWith("(Clone)")).Count;
		var canvas = phys.Canvas.activeSelf ? "Canvas" : phys.CanvasAnim.activeSelf ? "CanvasAnim" : "none";
		// Invariant culture keeps a dot in the time. Puede reads 0 while unset, and Canvas wins
		// the canvas field when both canvases are active.
		return string.Format(CultureInfo.InvariantCulture, "t={0:F2} player={1} gravity={2} camera={3} Jugar={4} Muertes={5} canvas={6} Puede={7} segments={8}",
			Time.time, phys.transform.position, Physics.gravity, phys.GameCamera.position, phys.Jugar, phys.Muertes, canvas, PlayerPrefs.GetInt("Puede"), made);
	}
}
