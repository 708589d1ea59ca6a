using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The light-shaft generator and its shafts, through the example's lightshafts scene.</summary>
public class LightShaftsTests
{
	const string Shaft = "\"Generator/NewShaft/Shaft(Clone)\"";

	/// <summary>The tree lines of the shafts (two levels below a generator) of that name, in order.</summary>
	static string[] Shafts(string output, string name = "Shaft(Clone)") =>
		output.Split('\n').Where(l => l.StartsWith("    " + name + " ")).ToArray();

	[Fact]
	public void GeneratorCastsAGridOfShaftsThatStopAtTheWallAndRoll()
	{
		var output = Scene.Play("lightshafts", "wait 1", "tree Generator", "show " + Shaft, "show Generator", "show \"Main Camera\"");
		Assert.DoesNotContain("[error]", output);
		Assert.Single(output.Split('\n'), l => l.Trim().StartsWith("NewShaft active=True pos=(0, 0, 0)"));
		var shafts = Shafts(output);
		Assert.Equal(6, shafts.Length);
		for (int i = 0; i < 6; i++)
		{
			Assert.Equal(new Vector3(i % 3, i / 3, 0).ToString(), Scene.Numbers(shafts[i], "pos").ToString());
			// 60 frames of DynRot's 0.2 degrees of roll; the wall stops the shafts at x 0 and 1 at 5 units.
			Assert.Equal("(0, 0, 12)", Scene.Numbers(shafts[i], "rot").ToString());
			Assert.Equal(i % 3 == 2 ? "(0.5, 0.5, 30)" : "(0.5, 0.5, 5)", Scene.Numbers(shafts[i], "scale").ToString());
		}
		Assert.Contains("material=LightShaft (Instance) _ColorWarmt=(1, 1, 1, 1) _Intensity=0.06 _InvFade=3 _MainTex.scale=(1, 0.278)", output);
		Assert.Contains("layerList=[\"Default\", \"TransparentFX\", \"Ignore Raycast\", \"\", \"Water\", \"UI\", \"\"", output);
		Assert.Contains("Camera: transparencySortMode=Perspective", output);
	}

	[Fact]
	public void StartAgainReplacesTheOldShafts()
	{
		var output = Scene.Play("lightshafts", "frames 1", "set Generator LightShaftGenerator.ShaftRow 2,1,1", "call Generator LightShaftGenerator.Start", "tree Generator");
		Assert.Single(output.Split('\n'), l => l.Trim().StartsWith("NewShaft "));
		Assert.Equal(2, Shafts(output).Length);

		// Two groups of old shafts are both cleared.
		output = Scene.Play("lightshafts", "frames 1", "call Generator LightShaftGenerator.CastSystem", "call Generator LightShaftGenerator.Start", "tree Generator");
		Assert.Single(output.Split('\n'), l => l.Trim().StartsWith("NewShaft "));
	}

	[Fact]
	public void CylinderPlacesShaftsOnACircleAndTheConeCollapsesThem()
	{
		var output = Scene.Play("lightshafts", "set Generator LightShaftGenerator.CastCylinder true", "frames 1", "tree Generator");
		Assert.DoesNotContain("[error]", output);
		var shafts = Shafts(output);
		Assert.Equal(6, shafts.Length);
		for (int i = 0; i < 6; i++)
		{
			// Counting from 1: the nth shaft sits n sixths of a turn round, on the radius of 2.
			double theta = (i + 1) * Math.PI / 3;
			var pos = Scene.Numbers(shafts[i], "pos");
			Assert.Equal(2 * Math.Cos(theta), pos.x, 3);
			Assert.Equal(2 * Math.Sin(theta), pos.y, 3);
			Assert.Equal(0, pos.z);
		}

		shafts = Shafts(Scene.Play("lightshafts", "set Generator LightShaftGenerator.CastCone true", "frames 1", "tree Generator"));
		Assert.Equal(6, shafts.Length);
		Assert.All(shafts, s => Assert.Equal("(0, 0, 0)", Scene.Numbers(s, "pos").ToString()));
	}

	[Fact]
	public void MeshCastPutsOneShaftOnEachVertexAimedThroughTheCentre()
	{
		var output = Scene.Play("lightshafts", "frames 1", "tree MeshGenerator");
		Assert.DoesNotContain("[error]", output);
		// The quad's corners at MeshScale 2 about the generator at (10, 0, 10).
		Assert.Equal("(9, -1, 10)", Scene.Numbers(Shafts(output, "0").Single(), "pos").ToString());
		Assert.Equal("(11, -1, 10)", Scene.Numbers(Shafts(output, "1").Single(), "pos").ToString());
		Assert.Equal("(9, 1, 10)", Scene.Numbers(Shafts(output, "2").Single(), "pos").ToString());
		Assert.Equal("(11, 1, 10)", Scene.Numbers(Shafts(output, "3").Single(), "pos").ToString());

		// With a random up angle the side cast's aim keeps its heading: across to the opposite corner.
		output = Scene.Play("lightshafts", "set MeshGenerator LightShaftGenerator.RandomUpAngle true", "frames 1", "tree MeshGenerator");
		Assert.Equal(90, Scene.Numbers(Shafts(output, "0").Single(), "rot").y, 1);
		Assert.Equal(270, Scene.Numbers(Shafts(output, "1").Single(), "rot").y, 1);
	}

	[Fact]
	public void MissingPartsAndClashingCastTypesAreLogged()
	{
		// No material: no shafts, and the generator keeps its rotation.
		var output = Scene.Play("lightshafts", "set Generator Transform.eulerAngles 0,90,0", "set Generator LightShaftGenerator.LightShaftMaterial null", "frames 1", "tree Generator");
		Assert.Contains("[error] No LightShaftMaterial detected, please set the material to the slot", output);
		Assert.Contains("Generator active=True pos=(0, 0, 0) rot=(0, 90, 0)", output);
		Assert.DoesNotContain("NewShaft", output);

		output = Scene.Play("lightshafts", "set Generator LightShaftGenerator.LightShaftMesh null", "frames 1", "tree Generator");
		Assert.Contains("[error] No LightShaftMesh detected, please set a mesh in the slot", output);
		Assert.DoesNotContain("NewShaft", output);

		output = Scene.Play("lightshafts", "set Generator LightShaftGenerator.SourceRange true", "set Generator LightShaftGenerator.LightSource null", "frames 1", "tree Generator");
		Assert.Contains("[error] You enabled Source Range but you have not set a LightSource yet", output);
		Assert.DoesNotContain("NewShaft", output);

		output = Scene.Play("lightshafts", "set MeshGenerator LightShaftGenerator.CastCylinder true", "frames 1", "tree MeshGenerator");
		Assert.Contains("[error] You can't use two cast types at once", output);
		Assert.DoesNotContain("NewShaft", output);

		// These two only log: the shafts are still cast.
		output = Scene.Play("lightshafts", "set MeshGenerator LightShaftGenerator.CastCone true", "frames 1", "tree MeshGenerator");
		Assert.Contains("[error] please remove mesh from slot if mesh cast is not used", output);
		Assert.Equal(4, output.Split('\n').Count(l => l.StartsWith("    ")));

		output = Scene.Play("lightshafts", "set MeshGenerator LightShaftGenerator.SideCast false", "frames 1", "tree MeshGenerator");
		Assert.Equal(4, output.Split('\n').Count(l => l.Contains("[error] Please Select a sub type, BackCast selected as scene filler")));
		Assert.Equal(4, output.Split('\n').Count(l => l.StartsWith("    ")));
	}

	[Fact]
	public void LinearSpaceHalvesTheIntensityAndMobileSharesOneMaterial()
	{
		Assert.Contains("material=LightShaft (Instance) _ColorWarmt=(1, 1, 1, 1) _Intensity=0.03",
			Scene.Play("lightshafts", "set Generator LightShaftGenerator.linearSpace true", "frames 1", "show " + Shaft));

		var output = Scene.Play("lightshafts", "set Generator LightShaftGenerator.mobile true", "set Generator LightShaftGenerator.SampleColor true",
			"set Generator LightShaftGenerator.enableFading true", "wait 0.1", "show " + Shaft);
		Assert.Contains("[log] You can not use real-time color sampling when SharedMaterial/Mobile mode is active. SampleColor is automatically turned off", output);
		Assert.Contains("[log] You can not use Shaft Fading when SharedMaterial/Mobile mode is active. Shaft Fading is automatically turned off", output);
		// The first shaft (length 5) shows the shared material, texture scale last written by the last shaft (length 30).
		Assert.Contains("scale=(0.5, 0.5, 5)", output);
		Assert.Contains("material=LightShaft _ColorWarmt=(1, 1, 1, 1) _Intensity=0.06 _InvFade=3 _MainTex.scale=(1, 1.667)", output);
	}

	[Fact]
	public void ShaftLengthIsTheRaycastDistanceAndSetsTheTextureScale()
	{
		// Every frame: the wall moved 2 units closer shortens the shafts; V scale is z / ShaftFalloff.
		var output = Scene.Play("lightshafts", "set Generator LightShaftGenerator.ShaftFalloff 10", "wait 0.1",
			"set Wall Transform.localPosition 0.5,0.5,3.5", "wait 0.1", "show " + Shaft);
		Assert.Contains("scale=(0.5, 0.5, 3)", output);
		Assert.Contains("_MainTex.scale=(1, 0.3)", output);

		// Static shafts keep their first length; with SourceRange open space ends at the light's range.
		var shafts = Shafts(Scene.Play("lightshafts", "set Generator LightShaftGenerator.StaticLightShafts true", "set Generator LightShaftGenerator.SourceRange true",
			"wait 0.1", "set Wall Transform.localPosition 0.5,0.5,3.5", "wait 0.1", "tree Generator"));
		Assert.Equal("(0.5, 0.5, 5)", Scene.Numbers(shafts[0], "scale").ToString());
		Assert.Equal("(0.5, 0.5, 12)", Scene.Numbers(shafts[2], "scale").ToString());

		// A wall off the hit layers does not stop them.
		shafts = Shafts(Scene.Play("lightshafts", "set Generator LightShaftGenerator.hitLayer 2", "wait 0.1", "tree Generator"));
		Assert.All(shafts, s => Assert.Equal("(0.5, 0.5, 30)", Scene.Numbers(s, "scale").ToString()));
	}

	[Fact]
	public void ShaftsFadeNearThePlayerAndSampleTheColourTheyHit()
	{
		var output = Scene.Play("lightshafts", "set Generator LightShaftGenerator.enableFading true", "set Generator LightShaftGenerator.SampleColor true",
			"set Generator LightShaftGenerator.SampleDistance 10", "wait 0.1", "show " + Shaft, "set Player Transform.localPosition 0,0,-5", "wait 0.1", "show " + Shaft);
		var before = Scene.Line(output, "Renderer:");
		var after = output.Split('\n').Last(l => l.Trim().StartsWith("Renderer:"));
		Assert.Contains("_Intensity=0.06", before);
		// Half of fadeDistance 10 away: half the intensity.
		Assert.Contains("_Intensity=0.03", after);
		Assert.Contains("_ShaftColor=(1, 0.5, 0.25, 1)", after);
	}

	[Fact]
	public void BillboardRollsShaftsToFaceTheCamera()
	{
		// The camera at (0, 1, -10): straight above the first shaft's length, off to the left of the third.
		var shafts = Shafts(Scene.Play("lightshafts", "set Generator LightShaftGenerator.billBoardOn true", "set Generator LightShaftGenerator.offset 30", "frames 3", "tree Generator"));
		Assert.Equal("(0, 0, 30)", Scene.Numbers(shafts[0], "rot").ToString());
		Assert.Equal(Math.Atan2(2, 1) * 180 / Math.PI + 30, Scene.Numbers(shafts[2], "rot").z, 2);

		shafts = Shafts(Scene.Play("lightshafts", "set Generator LightShaftGenerator.billBoardOn true", "set Generator LightShaftGenerator.inverseBillboard true", "frames 3", "tree Generator"));
		Assert.Equal("(0, 0, 180)", Scene.Numbers(shafts[0], "rot").ToString());
	}
}
