// Stand-in for the Unity engine's devices and services (UnityEngine): Input, Time, Screen,
// Application, QualitySettings, PlayerPrefs, Debug and the immediate-mode GUI. The host feeds the
// devices; nothing is drawn, each GUI call is recorded for the host's `gui` command and answers
// the host's `click` and `slide`. Not Unity's code: written from what the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static int touchCount { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>By Unity's key names: "up", "left", "w", "1", "escape", ...</summary>
		public static bool GetKey(string name) => GetKey(KeyOfName(name));

		/// <summary>
		/// Knows only the arrows, escape, space, return, single digits and single letters; Unity
		/// also takes names such as "left shift" or "f1", and throws as here only for names it does
		/// not know.
		/// </summary>
		internal static KeyCode KeyOfName(string name)
		{
			switch (name)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "escape": return KeyCode.Escape;
				case "space": return KeyCode.Space;
				case "return": return KeyCode.Return;
			}
			if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
			if (name.Length == 1 && char.IsLetter(name[0])) return KeyCode.A + (char.ToUpperInvariant(name[0]) - 'A');
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
	}

	public static class Time
	{
		internal static double now;
		internal static bool inFixedStep;
		/// <summary>
		/// Every frame here lasts exactly 1/60 s of game time, so deltaTime is that times
		/// timeScale; Unity measures the real time between frames.
		/// </summary>
		public const float frameTime = 1f / 60f, fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		/// <summary>Scaled seconds since the host started.</summary>
		public static float time => (float)now;
		/// <summary>The frame's scaled seconds; in FixedUpdate the fixed step.</summary>
		public static float deltaTime => inFixedStep ? fixedDeltaTime : frameTime * timeScale;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768, where Unity gives the window's size.
		/// </summary>
		public static int width => 1024;
		public static int height => 768;
	}

	public static class Application
	{
		public static bool isEditor => false;
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.scenes.Count) Engine.pendingScene = Engine.scenes[index].name;
			else Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
		}
		public static void LoadLevel(string name)
		{
			if (Engine.SceneIndex(name) >= 0 || Engine.sceneNames.ContainsKey(name)) Engine.pendingScene = name;
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
		}
		public static void Quit()
		{
			Engine.quit = true;
			Engine.Print("[quit]");
		}
	}

	public static class QualitySettings
	{
		/// <summary>The level in force, read by the host.</summary>
		public static int level { get; private set; } = 5;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
			Engine.Print("[quality] level " + index);
		}
	}

	/// <summary>Kept in a file: the environment variable PLAYERPREFS, else playerprefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> values;
		internal static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") is string p && p != "" ? p : "playerprefs.txt";

		internal static SortedDictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new SortedDictionary<string, object>(StringComparer.Ordinal);
				if (File.Exists(Path))
					foreach (var line in File.ReadAllLines(Path))
					{
						var parts = line.Split('\t');
						if (parts.Length == 3) values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : (object)parts[2];
					}
				return values;
			}
		}
		internal static void Reload() => values = null;

		static void Save() => File.WriteAllLines(Path, Values.Select(kv => (kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value));

		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		/// <summary>
		/// Each setter rewrites the whole file at once, where Unity keeps changes in memory until
		/// Save or quit; tabs and line breaks in a string become spaces here, which Unity keeps.
		/// </summary>
		public static void SetString(string key, string value) { Values[key] = value.Replace('\t', ' ').Replace('\n', ' '); Save(); }
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("[log] " + message);
		public static void LogError(object message) => Engine.Print("[error] " + message);
	}

	/// <summary>Records each control of the frame; a host click or slide is answered by the control it names.</summary>
	public static class GUI
	{
		internal static List<string> drawn = new List<string>(), lastFrame = new List<string>();
		internal static string clickText;
		internal static int clickNth, clickSeen, slideNth = -1, slidersSeen;
		internal static float slideValue;
		internal static bool clickDone;

		internal static void BeginFrame()
		{
			drawn = new List<string>();
			clickSeen = 0;
			slidersSeen = 0;
		}

		static bool Clicked(string text)
		{
			if (clickText == null || clickDone || text != clickText) return false;
			if (++clickSeen != clickNth) return false;
			clickDone = true;
			return true;
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button \"" + text + "\"");
			return Clicked(text);
		}
		public static bool Toggle(Rect position, bool value, string text)
		{
			if (Clicked(text)) value = !value;
			drawn.Add("toggle \"" + text + "\" " + (value ? "on" : "off"));
			return value;
		}
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			for (int i = 0; i < texts.Length; i++) if (Clicked(texts[i])) selected = i;
			drawn.Add("grid " + string.Join(" ", texts.Select(t => "\"" + t + "\"")) + " selected " + selected);
			return selected;
		}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (++slidersSeen == slideNth) { value = Mathf.Clamp(slideValue, leftValue, rightValue); slideNth = -1; }
			drawn.Add("slider " + slidersSeen + " " + Fmt.N(value) + " (" + Fmt.N(leftValue) + ".." + Fmt.N(rightValue) + ")");
			return value;
		}
		public static void Box(Rect position, string text) { if (text != "") drawn.Add("box \"" + text + "\""); }
		public static void Label(Rect position, string text) => drawn.Add("label \"" + text + "\"");
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;
		public static void EndScrollView() { }
	}
}
