/*
 * Builds the balloon level from its scripts and checks them by driving frames, presses, collisions
 * and messages through Engine, then asserting on fields, active flags and positions. The
 * constructor runs for each test, since xUnit makes a new instance per test, and gives a player
 * with a Rigidbody, a scroller at 0.1, a ballon with three life images, a start at x -3 and a
 * camera follow offset of 2. Times turn into frames at 0.02 s, so one second is 50 frames.
 */
using UnityEngine;
using Xunit;

/// <summary>The balloon level: the balloon, its camera and its scroll, the spikes and the spinners.</summary>
public class BalloonTests : Scene
{
	GameObject player;
	ballon balloon;
	GameObject spike;

	public BalloonTests () {
		spike = Obj("Spike", "CHUZO");
		player = Obj("Balloon", "Player");
		player.AddComponent<Rigidbody>();
		// B4 expects 5 units after one second, which is 0.1 for each of 50 frames.
		player.AddComponent<dezplazamient>().velocity = 0.1f;
		balloon = Wire(player.AddComponent<ballon>());
		balloon.ThrustForce = 20;
		balloon.imagesLives = new[] { Obj("life0"), Obj("life1"), Obj("life2") };
		balloon.startPos.position = new Vector3(-3, 0, 0);
		balloon.Menu1.SetActive(false);
		balloon.Menu2.SetActive(false);
		var follow = balloon.cam.AddComponent<follow>();
		follow.target = player.transform;
		// B3 expects the camera this far ahead of the player on x, to 3 decimal places.
		follow.offset = 2;
	}

	/// <summary>A press in a frame with no physics step, then one physics step.</summary>
	void Key (string name) {
		Engine.Press(name);
		Engine.Frame(false);
		Engine.Release(name);
		Engine.Frame();
	}

	[Fact]
	public void B1_Flight () {
		balloon.UpRotation.rotation = Quaternion.Euler(0, 0, 30);
		Engine.Press("Fire1");
		// Fire1 stays held for 25 frames with UpRotation at 30 degrees about z; the balloon must
		// then rise faster than 1 a second with its body tilted.
		Engine.Run(0.5f);
		Assert.True(balloon.rigidbody.velocity.y > 1 && balloon.Body.transform.rotation.z > 0.05f);
		// Space turns the shield on; A swaps it for the ghost and retags the player AGUA; Space
		// again gives back the Player tag.
		Key("Space");
		Assert.True(balloon.ShieldOn && balloon.ArmaduraChild.activeSelf && balloon.Armadura.animation.IsPlaying("armadura"));
		Assert.False(balloon.Ghost.activeSelf);
		Key("A");
		Assert.True(balloon.GhostOn && balloon.Ghost.activeSelf && player.CompareTag("AGUA"));
		Assert.False(balloon.ShieldOn || balloon.ArmaduraChild.activeSelf);
		Key("Space");
		Assert.True(player.CompareTag("Player"));
	}

	[Fact]
	public void B2_SpikeHit () {
		Engine.Run(1);
		Engine.Collide(player, spike);
		Assert.Equal(2, balloon.lives);
		Assert.False(balloon.imagesLives[2].activeSelf);
		Assert.Equal(-3, player.transform.position.x);
		// For 145 frames the player stays at x -3 and the camera does not track; by 155 frames it
		// moves and tracking is back.
		Engine.Run(2.9f);
		Assert.Equal(-3, player.transform.position.x);
		Assert.False(balloon.cam.GetComponent<follow>().track);
		Engine.Run(0.2f);
		Assert.True(player.transform.position.x > -3 && balloon.cam.GetComponent<follow>().track);
		Engine.Collide(player, spike);
		Engine.Collide(player, spike);
		Assert.True(balloon.Menu1.activeSelf && !balloon.imagesLives[0].activeSelf);
		Assert.False(balloon.Menu2.activeSelf);
		Engine.Run(2);
		Assert.True(balloon.Menu2.activeSelf);
	}

	[Fact]
	public void B2_ShieldAndGhost () {
		Key("Space");
		// Hits under the shield, under the ghost and after GhostOn is cleared by hand all leave
		// three lives on this spike; a fresh spike costs one.
		Engine.Collide(player, spike);
		Key("A");
		Engine.Collide(player, spike);
		balloon.GhostOn = false;
		Engine.Collide(player, spike);
		Assert.Equal(3, balloon.lives);
		Engine.Collide(player, Obj("Spike2", "CHUZO"));
		Assert.Equal(2, balloon.lives);
	}

	[Fact]
	public void B3_CameraFollow () {
		Engine.Run(1);
		Assert.Equal(player.transform.position.x + 2, balloon.cam.transform.position.x, 3);
	}

	[Fact]
	public void B4_Scroll () {
		Engine.Run(1);
		Assert.Equal(5, player.transform.position.x, 3);
		player.SendMessage("Againoff");
		Engine.Run(1);
		Assert.Equal(5, player.transform.position.x, 3);
		player.SendMessage("Again");
		Engine.Run(1);
		Assert.Equal(10, player.transform.position.x, 3);
	}

	[Fact]
	public void B5_SpikesSlowdown () {
		var spikes = Wire(Obj("Spikes").AddComponent<pinchos>());
		Engine.Frame();
		// The speed is 1.6 after one frame and 0.3 after StopAnim, which also plays both buttons;
		// it is 1.6 again within 4 s.
		Assert.Equal(1.6f, spikes.animation["PinchosUD"].speed);
		spikes.SendMessage("StopAnim");
		Assert.Equal(0.3f, spikes.animation["PinchosUD"].speed);
		Assert.True(spikes.ButtonOne.animation.IsPlaying("boton1") && spikes.ButtonTwo.animation.IsPlaying("boton2"));
		Engine.Run(4);
		Assert.Equal(1.6f, spikes.animation["PinchosUD"].speed);
	}

	[Fact]
	public void B6_WaterSequence () {
		var w = Obj("Water").AddComponent<water>();
		w.part = w.gameObject.AddComponent<ParticleEmitter>();
		Wire(w);
		foreach (var rotor in new[] { w.rotor, w.rotor2, w.rotor3, w.rotor4 })
			rotor.AddComponent<rotar>();
		w.particulas.SetActive(false);
		// inicie then inicie1 turn rotor3 at once, show the particles by 3 s, and have rotor and
		// rotor2 turning by 4 s.
		w.SendMessage("inicie");
		w.SendMessage("inicie1");
		Assert.True(w.rotor3.GetComponent<rotar>().Active);
		Engine.Run(3);
		Assert.True(w.particulas.activeSelf);
		Assert.False(w.rotor.GetComponent<rotar>().Active);
		Engine.Run(1);
		Assert.True(w.rotor.GetComponent<rotar>().Active && w.rotor2.GetComponent<rotar>().Active);

		w.rotorObs.SetActive(false);
		// inicie2 runs its own timeline: obstacle and rotor4 are on by 1 s and r2 plays by 5 s.
		// Obstacle and emitter are off by 10 s, and rotor4 has stopped by 11 s.
		w.SendMessage("inicie2");
		Engine.Run(1);
		Assert.True(w.rotorObs.activeSelf && w.rotor4.GetComponent<rotar>().Active);
		Engine.Run(4);
		Assert.True(w.rotorO.animation.IsPlaying("r2"));
		Engine.Run(5);
		Assert.False(w.rotorObs.activeSelf || w.part.emit);
		Engine.Run(1);
		Assert.False(w.rotor4.GetComponent<rotar>().Active);

		w.SendMessage("finalT");
		Assert.True(w.rotorObsF.activeSelf);
		Engine.Run(1);
		Assert.True(w.rotorObs.activeSelf && w.rotor4.GetComponent<rotar>().Active);
		Engine.Run(4);
		Assert.False(w.rotorObsftr.activeSelf);
	}

	[Fact]
	public void B7_Spinners () {
		var spin = Obj("Spinner").AddComponent<rotar>();
		spin.Speed = 2;
		var rot1 = Obj("Rot1").AddComponent<Rot1>();
		rot1.vel = 2;
		spin.SendMessage("Activar");
		Engine.Run(0.5f);
		var turned = spin.transform.rotation;
		Assert.True(turned.z > 0.1f && rot1.transform.rotation.w < 0.99f);
		spin.SendMessage("Desa");
		Engine.Run(0.5f);
		// Struct equality compares all four fields exactly, so Desa must leave the rotation
		// untouched.
		Assert.Equal(turned, spin.transform.rotation);
		spin.SendMessage("Activar2");
		Engine.Run(2.4f);
		Assert.False(spin.Active);
		Engine.Run(0.1f);
		Assert.True(spin.Active);
	}

	[Fact]
	public void B8_Explosion () {
		var bomb = Obj("Bomb");
		bomb.transform.position = new Vector3(4, 2, 0);
		bomb.AddComponent<explosion>().Explosion = Obj("Explosion");
		// A spike does not set the bomb off. The player does, leaving the bomb inactive and an
		// Explosion clone at its position.
		Engine.Collide(bomb, spike);
		Assert.True(bomb.activeSelf && Runner.Find("Explosion(Clone)") == null);
		Engine.Collide(bomb, player);
		Assert.False(bomb.activeSelf);
		Near(bomb.transform.position, Runner.Find("Explosion(Clone)").transform.position);
	}

	[Fact]
	public void B9_GameOverButtons () {
		player.SendMessage("ToMenu");
		Assert.Equal("Menu", Application.loadedLevelName);
		player.SendMessage("NewAgain");
		Assert.Equal("test", Application.loadedLevelName);
	}
}
