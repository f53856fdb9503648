/*
 * Checks the menu and utility scripts, each added to a fresh object and driven by SendMessage,
 * frames or trigger entries.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The menu and the small scripts.</summary>
public class MenuTests : Scene
{
	[Fact]
	public void M1_LevelSelect () {
		var select = Obj("Selector").AddComponent<selectLVL>();
		select.positions = new Transform[3];
		select.obj = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			select.positions[i] = Obj("Position" + i).transform;
			select.positions[i].position = new Vector3(i * 5, 0, 0);
			select.obj[i] = Obj("Level" + i);
		}
		// Traced on index actual: Back at 0 stays 0, then Next gives 1, 2 and 2 again. Both ends
		// clamp, and only the object at the current index stays active.
		foreach (var step in new[] { "Back", "Next", "Next", "Next" })
			select.SendMessage(step);
		Assert.Equal(2, select.actual);
		Assert.True(select.obj[2].activeSelf);
		Assert.False(select.obj[0].activeSelf || select.obj[1].activeSelf);
		Engine.Run(1);
		// After one second the selector must sit on positions[2], at x 10.
		Near(select.positions[2].position, select.transform.position);
		foreach (var step in new[] { "Back", "Back", "Back" })
			select.SendMessage(step);
		Assert.Equal(0, select.actual);
		Assert.True(select.obj[0].activeSelf);
		Assert.False(select.obj[1].activeSelf || select.obj[2].activeSelf);
	}

	[Fact]
	public void M2_LevelButtons () {
		Obj("Levels").AddComponent<LoadLevels>().SendMessage("Level1");
		// Level1 must load the scene named "test".
		Assert.Equal("test", Application.loadedLevelName);
	}

	[Fact]
	public void M3_PageButton () {
		var output = new StringWriter();
		// Console output is captured, so the URL request can be checked as logged text.
		Console.SetOut(output);
		Obj("Page").AddComponent<open>().SendMessage("Url");
		Assert.StartsWith("OpenURL https://", output.ToString());
	}

	[Fact]
	public void M4_ScreenStaysOn () {
		Obj("Screen").AddComponent<dontOFFScreen>();
		Engine.Frame();
		// -1 is Unity's SleepTimeout.NeverSleep, set within the first frame.
		Assert.Equal(-1, Screen.sleepTimeout);
	}

	[Fact]
	public void M5_ShowOrHideOnEntry () {
		var auto = Wire(Obj("Zone").AddComponent<AutoActive>());
		// A non-player entry leaves block shown, while the player's entry hides it.
		Engine.Enter(auto.gameObject, Obj("Crate"));
		Assert.True(auto.block.activeSelf);
		Engine.Enter(auto.gameObject, Obj("Player", "Player"));
		Assert.False(auto.block.activeSelf);
	}

	[Fact]
	public void M6_TimedSwap () {
		var swap = Wire(Obj("Swap").AddComponent<activetime>());
		swap.act.SetActive(false);
		// The swap must happen between 0.9 s and 1.1 s: act turns on and SecondObject turns off.
		Engine.Run(0.9f);
		Assert.False(swap.act.activeSelf);
		Engine.Run(0.2f);
		Assert.True(swap.act.activeSelf);
		Assert.False(swap.SecondObject.activeSelf);
	}
}
