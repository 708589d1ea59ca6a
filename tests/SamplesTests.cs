/*
 * Plays the samples scene with host commands and checks the text the host printed back. Each
 * `Scene.Play` call starts a fresh run. `Scene.Line` finds the line for an object, and
 * `Scene.Numbers` reads its pos or rot vector from that line.
 */
using UnityEngine;
using Xunit;

/// <summary>Part 001's demo scripts, through the example's samples scene.</summary>
public class SamplesTests
{
	[Fact]
	public void KeysOneToEightLoadBuildIndicesZeroToSeven()
	{
		// Alpha8 asks for build index 7, which fails to load, while Alpha2 asks for index 1, which
		// loads lightshafts.
		var output = Scene.Play("samples", "tap Alpha8", "tap Alpha2");
		Assert.Contains("[error] Scene with build index 7 couldn't be loaded", output);
		Assert.Contains("[scene] lightshafts (1)", output);
	}

	[Fact]
	public void SceneButtonsLoadScenesByName()
	{
		var output = Scene.Play("samples", "frames 1", "gui", "click 4");
		// After one frame the GUI lists eleven scene buttons with none selected (-1); the click
		// then tries to load Scene4 by name.
		Assert.Contains("grid \"1\" \"2\" \"3\" \"4\" \"5\" \"6\" \"7\" \"8\" \"9\" \"10\" \"11\" selected -1", output);
		Assert.Contains("[error] Scene 'Scene4' couldn't be loaded", output);
	}

	[Fact]
	public void CameraCirclesTheOriginAt25DegreesASecond()
	{
		var output = Scene.Play("samples", "wait 1", "show \"Main Camera\"");
		var line = Scene.Line(output, "Main Camera");
		Vector3 pos = Scene.Numbers(line, "pos");
		// After one second at 25 degrees a second, the yaw is 25, the radius matches the start
		// point (0, 2, -10), and x is -10·sin 25° ≈ -4.23.
		Assert.Equal(25, Scene.Numbers(line, "rot").y, 1);
		Assert.Equal(new Vector3(0, 2, -10).magnitude, pos.magnitude, 3);
		Assert.Equal(-10 * Mathf.Sin(25 * Mathf.PI / 180), pos.x, 2);
	}

	[Fact]
	public void SpinnerTurnsAboutLocalOrWorldAxes()
	{
		// The spinner stands turned 90 degrees about Y: its own X axis is the world's -Z.
		var local = Scene.Line(Scene.Play("samples", "wait 0.5", "show Spinner"), "Spinner");
		// Turning local off makes the same half second of spin show up on Z instead of X.
		var world = Scene.Line(Scene.Play("samples", "set Spinner Red_rotateThis.local false", "wait 0.5", "show Spinner"), "Spinner");
		Assert.Equal("(45, 90, 0)", Scene.Numbers(local, "rot").ToString());
		Assert.Equal("(0, 90, 45)", Scene.Numbers(world, "rot").ToString());
	}

	[Fact]
	public void TumblerStartsAtARandomYaw()
	{
		var rot = Scene.Numbers(Scene.Line(Scene.Play("samples", "frames 1", "show Tumbler"), "Tumbler"), "rot");
		// Only the yaw is random; X and Z stay at zero.
		Assert.Equal(0, rot.x);
		Assert.Equal(0, rot.z);
		Assert.InRange(rot.y, 0, 360);
	}

	[Fact]
	public void DebrisIsGoneAfterFiveSeconds()
	{
		// The debris is still there at 4.9 s and gone by 5.1 s.
		var output = Scene.Play("samples", "wait 4.9", "show Debris", "wait 0.2", "show Debris");
		Assert.Contains("Debris active=True", output);
		Assert.Contains("[host] no object Debris", output);
	}

	[Fact]
	public void DuckMovesAndTurnsWithKeysTouchAndTilt()
	{
		Assert.True(Scene.Numbers(Scene.Line(Scene.Play("samples", "press W", "wait 0.5", "show Duck"), "Duck"), "pos").z > 0);
		Assert.True(Scene.Numbers(Scene.Line(Scene.Play("samples", "press S", "wait 0.5", "show Duck"), "Duck"), "pos").z < 0);
		Assert.True(Scene.Numbers(Scene.Line(Scene.Play("samples", "touches 1", "wait 0.5", "show Duck"), "Duck"), "pos").z > 0);
		// Turning left wraps the yaw below 360, so A and a tilt of (0, 1, 0) both land in 180–359,
		// while D lands in 1–180.
		Assert.InRange(Scene.Numbers(Scene.Line(Scene.Play("samples", "press D", "wait 0.2", "show Duck"), "Duck"), "rot").y, 1, 180);
		Assert.InRange(Scene.Numbers(Scene.Line(Scene.Play("samples", "press A", "wait 0.2", "show Duck"), "Duck"), "rot").y, 180, 359);
		Assert.InRange(Scene.Numbers(Scene.Line(Scene.Play("samples", "tilt 0 1 0", "wait 0.2", "show Duck"), "Duck"), "rot").y, 180, 359);
	}
}
