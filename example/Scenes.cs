using System;
using UnityEngine;

/// <summary>
/// What the scenes' files would hold in the editor: objects, components, inspector values, blank
/// placeholder art and silent audio clips. Each scene is built in its own file.
/// </summary>
public static partial class Scenes
{
	static bool registered;

	/// <summary>The build order: samples 0, lightshafts 1, menu 2, game 3, sequencer 4; the game also as Loading.</summary>
	public static void Register()
	{
		if (registered) return;
		registered = true;
		Host.AddScene("samples", Samples);
		Host.AddScene("lightshafts", LightShafts);
		Host.AddScene("menu", Menu);
		Host.AddScene("game", Game);
		Host.AddScene("sequencer", Sequencer);
		Host.AddSceneName("Loading", "game");
	}

	/// <summary>A new object with these components, under parent when one is given.</summary>
	static GameObject Make(string name, GameObject parent = null, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (var t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>A silent clip of the given length.</summary>
	static AudioClip Silence(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
}
