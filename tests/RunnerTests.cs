/*
 * Tests the runner scene that Runner.Build creates, driving it only through Runner.Do text
 * commands. These commands send messages, wait, fire, touch, hit tags and enter zones, and the
 * tests then read the fields of the player's Phys component. Every test starts from a fresh build,
 * and R6 rebuilds it once more for each pause path. Do fails on any command whose reply contains
 * "unknown".
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The runner, placed and wired by the example's host part, driven by its commands.</summary>
public class RunnerTests : Scene
{
	Phys phys;

	public RunnerTests () {
		Runner.Build();
		phys = Runner.phys;
	}

	static GameObject Find (string name) { return Runner.Find(name); }

	static void Do (params string[] lines) {
		foreach (var line in lines)
			Assert.DoesNotContain("unknown", Runner.Do(line));
	}

	/// <summary>
	/// Distance from the game camera to a target; the tests use it to check that the camera moves
	/// toward a marker.
	/// </summary>
	static float CameraGap (Transform target) { return Vector3.Distance(Runner.phys.GameCamera.position, target.position); }

	[Fact]
	public void R1_StartRun () {
		// One frame must reset Puede to 0 and show only globo2.
		PlayerPrefs.SetInt("Puede", 1);
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("Puede"));
		Assert.True(phys.globo2.activeSelf);
		Assert.False(phys.globo.activeSelf || phys.globo1.activeSelf);
		var gap = CameraGap(phys.camPosition);
		Do("send Player Iniciar");
		Assert.True(phys.audio.clip == phys.StartSound && phys.audio.isPlaying);
		Assert.True(phys.CanvasAnim.activeSelf && phys.globo.activeSelf);
		Assert.False(phys.Canvas.activeSelf);
		Do("wait 1");
		// One second after the start the player is at x 7.5, checked to three decimal places.
		Assert.Equal(7.5f, phys.transform.position.x, 3);
		Assert.True(CameraGap(phys.camPosition) < gap / 2);
	}

	[Fact]
	public void R2_FlipGravity () {
		Do("Fire1");
		// Fire1 before the start leaves gravity at -9.81. After the start each press flips gravity
		// with magnitude 12.81.
		Assert.Equal(-9.81f, Physics.gravity.y);
		Do("send Player Iniciar", "Fire1");
		Near(new Vector3(0, 12.81f, 0), Physics.gravity);
		Do("wait 2");
		Assert.True(CameraGap(phys.CamInversePosition) < 0.1f);
		Do("Fire1");
		Near(new Vector3(0, -12.81f, 0), Physics.gravity);
	}

	[Fact]
	public void R3_DieAndComeBack () {
		// The second spike hit during the same death must not count again.
		Do("send Player Iniciar", "wait 1", "hit Spike", "hit Spike");
		Assert.Equal(1, phys.Muertes);
		Assert.Equal(7, PlayerPrefs.GetInt("MAXSCORE"));
		Assert.True(phys.audio.clip == phys.perdio && phys.rigidbody.isKinematic);
		// While dead, the player moves toward the nearest GameController-tagged object. After 2 s
		// physics resumes with Sounds[1] playing.
		var closest = phys.GetClosestObject("GameController").transform;
		var gap = Vector3.Distance(phys.transform.position, closest.position);
		Do("wait 1");
		Assert.True(Vector3.Distance(phys.transform.position, closest.position) < gap);
		Do("wait 1");
		Assert.False(phys.rigidbody.isKinematic);
		Assert.True(phys.audio.clip == phys.Sounds[1] && phys.audio.isPlaying && phys.verificar);

		// Hitting an obstacle and then pausing sets devolver but counts no death.
		Do("hit Obstacle", "send Player PauseGame", "wait 2");
		Assert.True(phys.devolver && phys.rigidbody.isKinematic && phys.Canvas.activeSelf && phys.globo2.activeSelf);
		Assert.Equal(1, phys.Muertes);
	}

	[Fact]
	public void R4_AdsOnDeaths () {
		var ads = phys.AdsManager.GetComponent<AdsManager>();
		Do("send Player Iniciar");
		for (int death = 1; death <= 7; death++) {
			Do("hit Spike", "wait 2");
			// Trace: one banner for deaths 1 to 6 and a second at death 7, with the interstitial
			// first shown at death 6. After seven deaths Muertes reads 1 again.
			Assert.Equal(death == 7 ? 2 : 1, ads.banners);
			Assert.Equal(death >= 6 ? 1 : 0, ads.interstitials);
		}
		Assert.Equal(1, phys.Muertes);
	}

	[Fact]
	public void R5_BestScore () {
		Do("send Player Iniciar", "wait 3", "send Contador MAXSCORE");
		Assert.Equal(22, PlayerPrefs.GetInt("MAXSCORE"));
		phys.transform.position = new Vector3(3, 1, 0);
		// A lower score (3 at x 3) must not overwrite the saved best of 22.
		Do("Fire1", "send Contador MAXSCORE");
		Assert.Equal(3, phys.contador.GetComponent<contador>().score);
		Assert.Equal(22, PlayerPrefs.GetInt("MAXSCORE"));
	}

	[Fact]
	public void R6_PauseAndMenu () {
		foreach (var pause in new[] { "send Player PauseGame", "touch2" }) {
			// Each pause path gets a freshly built scene.
			Runner.Build();
			phys = Runner.phys;
			Do("send Player Iniciar", "Fire1", "wait 1", pause);
			// Whichever way it pauses, gravity, camera and player position return to the start and
			// the run stops.
			Near(new Vector3(0, -12.81f, 0), Physics.gravity);
			Near(phys.camPosition.position, phys.GameCamera.position);
			Near(phys.InicialPos.position, phys.transform.position);
			Assert.True(phys.Canvas.activeSelf);
			Assert.False(phys.CanvasAnim.activeSelf || phys.Jugar || phys.audio.isPlaying);
		}
		var output = new StringWriter();
		Console.SetOut(output);
		// Salir logs "Quit", LoadScene loads "Gravity-blow", and CHECK shows CheckPoint for less
		// than 2.5 s.
		Do("send Player Salir", "send Player LoadScene", "send Player CHECK");
		Assert.Contains("Quit", output.ToString());
		Assert.Equal("Gravity-blow", Application.loadedLevelName);
		Assert.True(phys.CheckPoint.activeSelf);
		Do("wait 2.5");
		Assert.False(phys.CheckPoint.activeSelf);
	}

	[Fact]
	public void R7_EndlessSegments () {
		var zone = Find("SpawnZone");
		// The copy is made first because entering a zone destroys it, which Unity's null
		// comparison shows.
		var copy = (GameObject)UnityEngine.Object.Instantiate(zone, zone.transform.position, zone.transform.rotation);
		Do("enter SpawnZone");
		Assert.True(zone == null);
		var made = Find("SegmentA(Clone)") ?? Find("SegmentB(Clone)");
		Near(Find("SpawnPoint").transform.position, made.transform.position);
		// With Puede set to 1 and the copy's puede cleared, entering the copy spawns Ultimate
		// instead of a segment.
		PlayerPrefs.SetInt("Puede", 1);
		copy.GetComponent<Instancia>().puede = false;
		Do("enter SpawnZone(Clone)");
		Assert.True(copy == null && Find("Ultimate(Clone)").active);
	}

	[Fact]
	public void R8_Feint () {
		var feint = Find("Feint").GetComponent<amague>();
		// Each of the first three entries pushes Feint more than 5 past actualpos. The fourth
		// entry swaps it for anim1 in place, sets Puede and leaves count at 5.
		for (int entry = 1; entry <= 3; entry++) {
			Do("enter Feint", "wait 0.3");
			Assert.True(feint.transform.position.x > feint.actualpos + 5);
		}
		Do("enter Feint", "wait 0.3");
		Assert.True(feint.anim1.activeSelf);
		Near(feint.transform.position, feint.anim1.transform.position);
		Assert.False(feint.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Puede"));
		Assert.Equal(5, feint.count);
	}

	[Fact]
	public void R8_FeintHeldBack () {
		var feint = Find("Feint").GetComponent<amague>();
		// With puede cleared, one entry leaves Feint at x 40 and count at 1.
		feint.puede = false;
		Do("enter Feint", "wait 0.3");
		Assert.Equal(40, feint.transform.position.x);
		Assert.Equal(1, feint.count);
	}

	[Fact]
	public void R9_SegmentCleanUp () {
		Do("enter End");
		Assert.Null(Find("Segment"));
		// End removes the spawned clones but keeps the SegmentA and SegmentB originals.
		Do("enter SpawnZone", "enter End");
		Assert.Null(Find("SegmentA(Clone)") ?? Find("SegmentB(Clone)"));
		Assert.True(Find("SegmentA") && Find("SegmentB"));
	}
}
