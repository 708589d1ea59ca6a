// Stand-in for the Unity engine's player loop (UnityEngine): scenes, the life cycle of scripts
// (Awake, Start, FixedUpdate, Update, coroutines, OnGUI), destruction, Instantiate and the audio
// clock. Not Unity's code: a plain loop written from what the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> assets = new List<Object>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly Dictionary<string, string> sceneNames = new Dictionary<string, string>();
		internal static string pendingScene;
		internal static bool loading, quit;
		internal static int frameCount;
		internal static double dspTime, fixedTime;
		internal static Action<string> output = Console.WriteLine;

		internal static void Print(string line) => output(line);
		internal static void Audio(AudioSource source, string what) => Print("[audio] " + source.gameObject.name + ": " + what);
		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			MethodInfo m = null;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a script's message; an exception is logged, as Unity does, and the loop goes on.</summary>
		internal static object Send(MonoBehaviour target, string message)
		{
			var m = FindMethod(target.GetType(), message);
			if (m == null) return null;
			try { return m.Invoke(target, null); }
			catch (TargetInvocationException e) { LogException(e.InnerException, target.GetType().Name + "." + message); return null; }
		}
		internal static void LogException(Exception e, string where) => Print("[error] " + e.GetType().Name + ": " + e.Message + " (" + where + ")");

		static bool Live(Component c) => !c.destroyed && !c.gameObject.prefab && c.gameObject.activeInHierarchy;
		static bool Running(MonoBehaviour b) => Live(b) && b.enabled && b.awoken;

		internal static void Added(Component c)
		{
			components.Add(c);
			if (!loading && c is MonoBehaviour b) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.awoken || !Live(b)) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		internal static void WakeTree(GameObject go)
		{
			if (loading) return;
			var tree = new HashSet<GameObject>(Tree(go));
			foreach (var b in components.OfType<MonoBehaviour>().Where(b => tree.Contains(b.gameObject)).ToList()) Wake(b);
		}

		internal static void StopTreeCoroutines(GameObject go)
		{
			var tree = new HashSet<GameObject>(Tree(go));
			foreach (var c in coroutines) if (tree.Contains(c.owner.gameObject)) c.done = true;
		}

		internal static IEnumerable<GameObject> Tree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (var o in Tree(go).ToList())
				{
					o.destroyed = true;
					foreach (var c in o.components) c.destroyed = true;
					objects.Remove(o);
				}
				go.transform.parent_?.children.Remove(go.transform);
				go.transform.parent_ = null;
				StopTreeCoroutines(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				foreach (var co in coroutines) if (co.owner == c) co.done = true;
			}
			else obj.destroyed = true;
			components.RemoveAll(c => c.destroyed);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject source)) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
			{
				var from = (Component)pair.Key;
				var to = (Component)pair.Value;
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				{
					if (t == typeof(MonoBehaviour)) continue;
					// Copies every public field whatever its type, and private fields too when the
					// type is declared in this assembly; for scripts Unity copies only serialized
					// fields, public or marked SerializeField. A List or other value that is
					// neither an engine Object nor an array stays shared with the original here,
					// where Unity gives the copy its own.
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.IsPublic || t.Assembly == typeof(Engine).Assembly)
							f.SetValue(to, Remap(f.GetValue(from), map));
				}
				to.Cloned();
			}
			foreach (var c in map.Values.OfType<Component>()) if (!(c is Transform)) components.Add(c);
			WakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.activeSelf_ = source.activeSelf_;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent_ = parent;
			parent?.children.Add(copy.transform);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (var child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var mapped)) return mapped;
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.gameObject.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { routine = routine, owner = owner, methodName = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.lastStepFrame = frameCount;
			c.resumeAt = 0;
			c.waitingFor = null;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { c.done = true; LogException(e, c.owner.GetType().Name + " coroutine"); return; }
			// WaitForSeconds, a Coroutine and a nested IEnumerator are the only yields that wait;
			// any other value resumes in the next frame's pass after Update, while Unity resumes
			// WaitForEndOfFrame in the same frame and WaitForFixedUpdate after the next
			// FixedUpdate.
			switch (c.routine.Current)
			{
				case WaitForSeconds w: c.resumeAt = Time.time + w.seconds; break;
				case Coroutine inner: c.waitingFor = inner; break;
				case IEnumerator nested: c.waitingFor = StartCoroutine(c.owner, nested, null); break;
			}
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				if (c.done) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.lastStepFrame == frameCount || (c.waitingFor != null && !c.waitingFor.done)) continue;
				if (Time.now + 1e-6 < c.resumeAt) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>One frame of 1/60 s: audio, Start, FixedUpdate steps, Update, coroutines, OnGUI, destruction, scene load.</summary>
		internal static void Frame()
		{
			frameCount++;
			Time.now += Time.frameTime * Time.timeScale;
			dspTime += Time.frameTime;
			foreach (var a in components.OfType<AudioSource>().Where(a => !a.destroyed).ToList()) a.Tick();

			var behaviours = components.OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours)
				if (Running(b) && !b.started) { b.started = true; if (Send(b, "Start") is IEnumerator e) b.StartCoroutine(e); }

			fixedTime += Time.frameTime * Time.timeScale;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				foreach (var b in behaviours) if (Running(b) && b.started) Send(b, "FixedUpdate");
				foreach (var r in components.OfType<Rigidbody>().Where(Live).ToList()) r.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}

			foreach (var b in behaviours) if (Running(b) && b.started) Send(b, "Update");
			RunCoroutines();

			GUI.BeginFrame();
			// OnGUI runs once a frame here; Unity calls it several times a frame, once for each
			// GUI event such as Layout and Repaint.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) if (Running(b) && b.started) Send(b, "OnGUI");
			if (GUI.clickText != null && !GUI.clickDone) Print("[host] no control shows \"" + GUI.clickText + "\"");
			GUI.clickText = null;
			GUI.lastFrame = GUI.drawn;
			Input.down.Clear();

			foreach (var o in pendingDestroy.ToList())
				if (o.destroyAt <= Time.now + 1e-6) { pendingDestroy.Remove(o); DestroyNow(o); }
			if (pendingScene != null) { var s = pendingScene; pendingScene = null; Load(s); }
		}

		internal static void Load(string name)
		{
			string requested = name;
			if (sceneNames.TryGetValue(name, out var real)) name = real;
			int index = SceneIndex(name);
			// Every object goes, where Unity keeps those marked DontDestroyOnLoad.
			foreach (var go in objects.ToList()) DestroyNow(go);
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			assets.Clear();
			GUI.lastFrame = new List<string>();
			Print("[scene] " + (requested == name ? name : requested + " = " + name) + " (" + index + ")");
			loading = true;
			try { scenes[index].build(); }
			finally { loading = false; }
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Wake(b);
		}
	}
}
