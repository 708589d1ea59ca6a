using System;
using System.Globalization;
using System.Linq;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs one of the example's scenes with host commands, on fresh player prefs.</summary>
static class Scene
{
	/// <summary>Everything the host printed for these commands, one per line.</summary>
	public static string Play(string scene, params string[] commands)
	{
		Scenes.Register();
		string prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		if (Prefs == null) File.Delete(prefs);
		else File.WriteAllText(prefs, Prefs);
		Prefs = null;
		return Host.Play(scene, string.Join("\n", commands));
	}

	/// <summary>Saved prefs (lines "string|int TAB key TAB value") that the next Play starts from.</summary>
	public static string Prefs;

	/// <summary>The vector printed as key=(x, y, z) in a host line.</summary>
	public static Vector3 Numbers(string line, string key)
	{
		int at = line.IndexOf(key + "=(") + key.Length + 2;
		var n = line.Substring(at, line.IndexOf(')', at) - at).Split(", ").Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(n[0], n[1], n[2]);
	}

	/// <summary>The line of the output that starts with start (after spaces), or fails.</summary>
	public static string Line(string output, string start)
	{
		foreach (var line in output.Split('\n'))
			if (line.Trim().StartsWith(start)) return line.Trim();
		throw new Xunit.Sdk.XunitException("no line starting with \"" + start + "\" in:\n" + output);
	}
}
