/*
 * Tests elevator scripts against one shared scene: a player tagged "Player" with a NavMeshAgent
 * and movemouseNav, and a camera above the origin. Elevator<T> adds any of the elevator component
 * types and links it to that player. It then places the stops at fixed heights: y 2 for the cabin,
 * 5 for the top stop and -5 for the bottom stop. Prompt checks that a canvas reacts only to the
 * player entering and leaving, and Ride checks the state in the middle and at the end of a ride.
 * TwoWay chains these checks, and each Fact runs them on a different elevator type.
 */
using UnityEngine;
using Xunit;

/// <summary>The elevator levels: a clickable player and elevators wired to it.</summary>
public class ElevatorTests : Scene
{
	GameObject player;
	NavMeshAgent agent;
	movemouseNav nav;

	public ElevatorTests () {
		player = Obj("Player", "Player");
		agent = player.AddComponent<NavMeshAgent>();
		nav = player.AddComponent<movemouseNav>();
		// E5's clicks are read through this MainCamera-tagged camera, so its expected click point
		// (1, 0, 1) depends on this height.
		new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 10, 0);
	}

	/// <summary>
	/// Returning dynamic lets one helper reach fields that differ from one elevator type to
	/// another.
	/// </summary>
	dynamic Elevator<T> () where T : MonoBehaviour, new() {
		dynamic e = Obj("Elevator").AddComponent<T>();
		e.player = player;
		e.ElevatorNavigation = nav;
		// Wire only fills null GameObject and Transform fields, so player and ElevatorNavigation
		// must be set first or they would be replaced with new objects.
		Wire<MonoBehaviour>(e);
		e.ElePos.position = new Vector3(0, 2, 0);
		// Only some types declare EleUp or posUp; GetField returns null for a missing name, so
		// that name is skipped.
		foreach (var name in new[] { "EleUp", "posUp" })
			if (e.GetType().GetField(name) != null)
				(e.GetType().GetField(name).GetValue(e) as Transform).position = new Vector3(0, 5, 0);
		e.EleDown.position = new Vector3(0, -5, 0);
		return e;
	}

	/// <summary>Starts a ride by message; halfway the player is held in the cabin with no agent or clicks.</summary>
	void Ride (dynamic e, string message, string clip, Vector3 end) {
		((Component)e).SendMessage(message);
		// The clip must already be playing right after the message, before any frame runs.
		Assert.True(e.elevator.animation.IsPlaying(clip));
		Engine.Run(0.5f);
		// Both components are off mid-ride, so clicks cannot move the player out of the cabin.
		Assert.False(agent.enabled || nav.enabled);
		Near(e.ElePos.position, player.transform.position);
		// The two runs add up to 1.1 s, which must be enough to finish every ride.
		Engine.Run(0.6f);
		Assert.True(agent.enabled && nav.enabled);
		Near(end, player.transform.position);
	}

	void Prompt (dynamic e, GameObject canvas) {
		canvas.SetActive(false);
		Engine.Enter(((Component)e).gameObject, Obj("Crate"));
		Assert.False(canvas.activeSelf);
		Engine.Enter(((Component)e).gameObject, player);
		Assert.True(canvas.activeSelf);
		Engine.Exit(((Component)e).gameObject, player);
		Assert.False(canvas.activeSelf);
	}

	void TwoWay<T> (string up, string down) where T : MonoBehaviour, new() {
		var e = Elevator<T>();
		// Only elev41 takes its clip names from fields; for the other types the names passed in
		// must match the clips their own code plays.
		if (e is elev41) {
			e.animup = up;
			e.animDown = down;
		}
		Prompt(e, e.canvasup);
		// Clearing lugar makes the entry prompt use canvasdown instead of canvasup.
		e.lugar = false;
		Prompt(e, e.canvasdown);
		Ride(e, "UpELE", up, new Vector3(0, 5, 0));
		// After going up, the down colliders and cube2 are live and the up ones are off, and the
		// down ride swaps them back.
		Assert.True(e.colDown.activeSelf && e.cube2.activeSelf);
		Assert.False(e.colUp.activeSelf || e.cube1.activeSelf);
		Ride(e, "DownELE", down, new Vector3(0, -5, 0));
		Assert.True(e.colUp.activeSelf && e.cube1.activeSelf);
		Assert.False(e.colDown.activeSelf || e.cube2.activeSelf);
	}

	[Fact]
	public void E1_Elevators () {
		TwoWay<elev1>("p2", "p2b");
		TwoWay<ElevatorLevelTwo>("1right", "1rightB");
		TwoWay<elev41>("up", "down");
	}

	[Fact]
	public void E2_ThreeStopElevator () {
		var e = Elevator<ElevatorLevelThree>();
		Ride(e, "UpELE", "1up", new Vector3(0, 5, 0));
		Ride(e, "DownELE", "1upB", new Vector3(0, -5, 0));
		// colUp is turned off before UpELE2; the ride to the third stop must turn it back on and
		// turn colUlti off.
		e.colUp.SetActive(false);
		Ride(e, "UpELE2", "1upFondo", new Vector3(0, 5, 0));
		Assert.False(e.colUlti.activeSelf);
		Assert.True(e.colUp.activeSelf);
	}

	[Fact]
	public void E3_DownOnlyElevator () {
		var e = Elevator<ElevatorLevelFour>();
		// The down-only elevator still shows its prompt on canvasup.
		Prompt(e, e.canvasup);
		Ride(e, "DownELE", "1upFondoB", new Vector3(0, -5, 0));
		Assert.True(e.colUp.activeSelf);
		Assert.False(e.colDown.activeSelf);
	}

	[Fact]
	public void E4_BallElevator () {
		var t = Wire(Obj("Lift").AddComponent<TrigD>());
		t.Player = player;
		t.PosU.position = new Vector3(0, 5, 0);
		t.EleposU.position = new Vector3(0, 4, 0);
		Prompt(t, t.canv);
		// Mid-ride the player is hidden and FalseBall is shown while the Elevator object rises
		// past y 3. After 2 s in total, the player is back at PosU and the colliders have swapped.
		t.ActiveELE();
		Engine.Run(0.5f);
		Assert.False(player.activeSelf);
		Assert.True(t.FalseBall.activeSelf && t.Elevator.transform.position.y > 3);
		Engine.Run(1.5f);
		Assert.True(player.activeSelf && t.ColD.activeSelf && t.TColU.activeSelf);
		Assert.False(t.FalseBall.activeSelf || t.ColU.activeSelf || t.TColD.activeSelf);
		Near(t.PosU.position, player.transform.position);
	}

	[Fact]
	public void E5_ClickToMove () {
		Input.mousePosition = new Vector3(500, 400, 0);
		Engine.Press("mouse 0");
		Engine.Run(1);
		Near(new Vector3(1, 0, 1), agent.destination);
		Near(new Vector3(1, 0, 1), player.transform.position);
		var e = Elevator<elev1>();
		e.SendMessage("UpELE");
		// Release comes before Press so that the second click counts as a new press.
		Engine.Release("mouse 0");
		Input.mousePosition = new Vector3(200, 400, 0);
		Engine.Press("mouse 0");
		Engine.Run(1.1f);
		// The click made mid-ride must leave the destination unchanged, and the ride still ends at
		// the top stop.
		Near(new Vector3(1, 0, 1), agent.destination);
		Near(new Vector3(0, 5, 0), player.transform.position);
	}
}
