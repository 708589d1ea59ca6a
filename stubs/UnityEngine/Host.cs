// Stand-in for the Unity player that hosts the scripts: it takes the scenes an example builds,
// runs frames, feeds the devices and reads the commands of a user from standard input (see
// README.md). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Adds a scene to the build order; build makes its objects, as a scene file would.</summary>
		public static void AddScene(string name, Action build) => Engine.scenes.Add((name, build));
		/// <summary>Another name under which a scene of the build loads.</summary>
		public static void AddSceneName(string name, string scene) => Engine.sceneNames[name] = scene;

		/// <summary>Takes an object out of the scene: never updated, found or listed, only copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (var o in Engine.Tree(go))
			{
				o.prefab = true;
				Engine.objects.Remove(o);
			}
			return go;
		}

		/// <summary>Where the host writes; the console unless a test takes it.</summary>
		public static Action<string> Output { set => Engine.output = value; }

		/// <summary>Empties the scene and sets the clocks, devices and saved prefs back to a fresh start.</summary>
		public static void Reset()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			foreach (var go in Engine.objects.ToList()) Engine.DestroyNow(go);
			Engine.components.Clear();
			Engine.coroutines.Clear();
			Engine.pendingDestroy.Clear();
			Engine.pendingScene = null;
			Engine.quit = false;
			Engine.frameCount = 0;
			Engine.dspTime = Engine.fixedTime = Time.now = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.down.Clear();
			Input.touchCount = 0;
			Input.acceleration = Vector3.zero;
			GUI.lastFrame = new List<string>();
			PlayerPrefs.Reload();
		}

		static void Load(string scene)
		{
			if (Engine.SceneIndex(scene) < 0 && !Engine.sceneNames.ContainsKey(scene))
				throw new ArgumentException("unknown scene " + scene + "; the scenes: " + string.Join(", ", Engine.scenes.Select(s => s.name)));
			Engine.Load(scene);
		}

		/// <summary>Loads the scene and carries out the commands, one a line, until quit or the end.</summary>
		public static void Run(string scene, TextReader commands)
		{
			Reset();
			Load(scene);
			string line;
			while (!Engine.quit && (line = commands.ReadLine()) != null) Execute(line);
		}

		/// <summary>For tests: runs the scene with these commands and returns all the host printed.</summary>
		public static string Play(string scene, string commands)
		{
			var text = new StringBuilder();
			Output = l => text.AppendLine(l);
			try { Run(scene, new StringReader(commands)); }
			finally { Output = Console.WriteLine; }
			return text.ToString();
		}

		static void Frames(int n)
		{
			for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
		}

		public static void Execute(string line)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) return;
			var args = Split(line);
			try { Command(args[0], args.Skip(1).ToArray()); }
			catch (HostError e) { Engine.Print("[host] " + e.Message); }
			catch (TargetInvocationException e) { Engine.LogException(e.InnerException, args[0]); }
		}

		class HostError : Exception { public HostError(string m) : base(m) { } }

		static void Command(string verb, string[] a)
		{
			switch (verb)
			{
				// Seconds become frames at a fixed 60 a second, so "wait 0.5" runs 30 frames,
				// while a Unity player runs frames at whatever rate the device reaches.
				case "wait": Frames((int)Math.Round(Number(a, 0) * 60)); break;
				case "frames": Frames((int)Number(a, 0)); break;
				case "press": Press(Key(a)); break;
				case "release": Input.held.Remove(Key(a)); break;
				case "tap": { var k = Key(a); Press(k); Frames(1); Input.held.Remove(k); break; }
				case "touches": Input.touchCount = (int)Number(a, 0); break;
				case "tilt": Input.acceleration = new Vector3(Number(a, 0), Number(a, 1), Number(a, 2)); break;
				case "click":
					GUI.clickText = Arg(a, 0);
					GUI.clickNth = a.Length > 1 && a[1].StartsWith("#") ? int.Parse(a[1].Substring(1)) : 1;
					GUI.clickDone = false;
					Frames(1);
					break;
				case "slide": GUI.slideNth = (int)Number(a, 0); GUI.slideValue = Number(a, 1); Frames(1); break;
				case "call": Call(Find(Arg(a, 0)), Arg(a, 1), a.Length > 2 ? a[2] : null); break;
				case "set": Set(Find(Arg(a, 0)), Arg(a, 1), Arg(a, 2)); break;
				case "show": Show(Find(Arg(a, 0))); break;
				case "tree":
					foreach (var root in a.Length > 0 ? new[] { Find(a[0]) } : Engine.objects.Where(o => o.transform.parent_ is null).ToArray())
						Tree(root, 0);
					break;
				case "gui": foreach (var c in GUI.lastFrame) Engine.Print(c); break;
				case "prefs": foreach (var kv in PlayerPrefs.Values) Engine.Print(kv.Key + " = " + kv.Value); break;
				case "quit": Engine.quit = true; break;
				default: throw new HostError("unknown command " + verb);
			}
		}

		static void Press(KeyCode key) { Input.held.Add(key); Input.down.Add(key); }

		static string Arg(string[] a, int i) => i < a.Length ? a[i] : throw new HostError("missing argument " + (i + 1));
		static float Number(string[] a, int i) =>
			float.TryParse(Arg(a, i), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : throw new HostError("not a number: " + a[i]);
		static KeyCode Key(string[] a) => Enum.TryParse<KeyCode>(Arg(a, 0), out var k) ? k : throw new HostError("unknown key " + a[0]);

		static List<string> Split(string line)
		{
			var parts = new List<string>();
			var cur = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char ch in line)
			{
				if (ch == '"') { quoted = !quoted; any = true; }
				else if (char.IsWhiteSpace(ch) && !quoted) { if (any) parts.Add(cur.ToString()); cur.Clear(); any = false; }
				else { cur.Append(ch); any = true; }
			}
			if (any) parts.Add(cur.ToString());
			return parts;
		}

		/// <summary>A scene object by name, active ones first; "Parent/Child" for a child.</summary>
		static GameObject Find(string spec)
		{
			var path = spec.Split(new[] { '/' }, 2);
			var live = Engine.objects.Where(o => !o.destroyed && o.name == path[0]).OrderBy(o => o.activeInHierarchy ? 0 : 1);
			var go = live.FirstOrDefault() ?? throw new HostError("no object " + spec);
			if (path.Length == 1) return go;
			return go.transform.Find(path[1])?.gameObject ?? throw new HostError("no object " + spec);
		}

		static (Component, string) Member(GameObject go, string spec)
		{
			int dot = spec.LastIndexOf('.');
			if (dot < 0) throw new HostError("give Component.member, not " + spec);
			string type = spec.Substring(0, dot);
			var c = go.Live.FirstOrDefault(x => x.GetType().Name == type) ?? throw new HostError(go.name + " has no " + type);
			return (c, spec.Substring(dot + 1));
		}

		static void Call(GameObject go, string spec, string arg)
		{
			var (c, name) = Member(go, spec);
			var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (arg == null ? 0 : 1))
				?? throw new HostError(c.GetType().Name + " has no public method " + name + (arg == null ? "()" : "(one argument)"));
			var args = arg == null ? null : new[] { Parse(arg, m.GetParameters()[0].ParameterType) };
			var result = m.Invoke(c, args);
			if (result is IEnumerator e && c is MonoBehaviour b) b.StartCoroutine(e);
			else if (m.ReturnType != typeof(void)) Engine.Print("= " + Value(result));
		}

		static void Set(GameObject go, string spec, string text)
		{
			var (c, name) = Member(go, spec);
			var f = c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
			if (f != null) { f.SetValue(c, Parse(text, f.FieldType)); return; }
			var p = c.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
			if (p == null || !p.CanWrite) throw new HostError(c.GetType().Name + " has no public field " + name);
			p.SetValue(c, Parse(text, p.PropertyType));
		}

		/// <summary>Text as the inspector takes it: number, bool, text, enum name, x,y,z, or an object by name.</summary>
		static object Parse(string text, Type type)
		{
			float[] Numbers() => text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			try
			{
				if (type == typeof(string)) return text;
				if (type == typeof(bool)) return bool.Parse(text);
				if (type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
				if (type == typeof(float)) return float.Parse(text, CultureInfo.InvariantCulture);
				if (type == typeof(double)) return double.Parse(text, CultureInfo.InvariantCulture);
				if (type.IsEnum) return Enum.Parse(type, text);
				if (type == typeof(LayerMask)) return (LayerMask)int.Parse(text, CultureInfo.InvariantCulture);
				if (type == typeof(Vector3)) { var n = Numbers(); return new Vector3(n[0], n[1], n[2]); }
				if (type == typeof(Vector2)) { var n = Numbers(); return new Vector2(n[0], n[1]); }
				if (type == typeof(Color)) { var n = Numbers(); return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1); }
			}
			catch (FormatException) { throw new HostError("not a " + type.Name + ": " + text); }
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (text == "null") return null;
				var asset = Engine.assets.FirstOrDefault(o => o.name == text && type.IsInstanceOfType(o));
				if (asset != null) return asset;
				var go = Find(text);
				if (type == typeof(GameObject)) return go;
				return go.GetComponent(type) ?? throw new HostError(text + " has no " + type.Name);
			}
			throw new HostError("cannot set a " + type.Name);
		}

		static string Line(GameObject go) =>
			go.name + " active=" + go.activeSelf + " pos=" + go.transform.position + " rot=" + go.transform.eulerAngles + " scale=" + go.transform.localScale;

		static void Tree(GameObject go, int depth)
		{
			Engine.Print(new string(' ', depth * 2) + Line(go));
			foreach (Transform child in go.transform) Tree(child.gameObject, depth + 1);
		}

		static void Show(GameObject go)
		{
			Engine.Print(Line(go));
			foreach (var c in go.Live.Skip(1)) Engine.Print("  " + c.GetType().Name + ": " + Describe(c));
		}

		static string Describe(Component c)
		{
			switch (c)
			{
				case UI.Text t: return "text=\"" + t.text + "\"";
				case GUIText t: return "text=\"" + t.text + "\"";
				case Animator an: return "state=" + an.state + string.Concat(an.bools.Select(kv => " " + kv.Key + "=" + kv.Value));
				case AudioSource s: return "clip=" + (s.clip ? s.clip.name : "none") + " playing=" + s.isPlaying + " time=" + Fmt.N(s.time) + " volume=" + Fmt.N(s.volume);
				case Renderer r:
					var m = r.sharedMaterial;
					return "enabled=" + r.enabled + (m == null ? " material=none" : " material=" + m.name + string.Concat(m.values.Select(kv => " " + kv.Key + "=" + Value(kv.Value))));
				case Light l: return "color=" + l.color + " range=" + Fmt.N(l.range);
				case Camera cam: return "transparencySortMode=" + cam.transparencySortMode;
				case Rigidbody rb: return "velocity=" + rb.velocity + " angularVelocity=" + rb.angularVelocity;
				case Collider col: return "enabled=" + col.enabled;
			}
			var parts = new List<string>();
			if (c is Behaviour b) parts.Add("enabled=" + b.enabled);
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.DeclaringType == typeof(Object) || f.DeclaringType == typeof(Behaviour)) continue;
				var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (t.IsPrimitive || t == typeof(string) || t.IsEnum) parts.Add(f.Name + "=" + Value(f.GetValue(c)));
			}
			return string.Join(" ", parts);
		}

		static string Value(object v)
		{
			switch (v)
			{
				case null: return "null";
				case float f: return Fmt.N(f);
				case double d: return Fmt.N(d);
				case string s: return "\"" + s + "\"";
				case Array a: return "[" + string.Join(", ", a.Cast<object>().Select(Value)) + "]";
				default: return Convert.ToString(v, CultureInfo.InvariantCulture);
			}
		}
	}
}
