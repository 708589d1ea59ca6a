// Stand-in for the Unity engine's built-in components (UnityEngine, UnityEngine.UI): rendering
// (Renderer, Material, Shader, Mesh, Light, Camera), Animator, physics (Rigidbody, colliders,
// Raycast), audio (AudioClip, AudioSource, AudioSettings) and the old GUIText and ParticleEmitter.
// Nothing is drawn or heard: each keeps the state the scripts set, for the host to show. Not
// Unity's code: written from what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Shader shader;
		internal readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public Material(Shader shader) { this.shader = shader; Engine.assets.Add(this); }
		public Material(Material source)
		{
			name = source.name + " (Instance)";
			shader = source.shader;
			foreach (var kv in source.values) values[kv.Key] = kv.Value;
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public void SetFloat(string property, float value) => values[property] = value;
		public float GetFloat(string property) => values.TryGetValue(property, out var v) ? (float)v : 0;
		public void SetColor(string property, Color value) => values[property] = value;
		public Color GetColor(string property) => values.TryGetValue(property, out var v) ? (Color)v : Color.white;
		public void SetTextureScale(string property, Vector2 scale) => values[property + ".scale"] = scale;
		public void SetTextureOffset(string property, Vector2 offset) => values[property + ".offset"] = offset;
		public Vector2 GetTextureOffset(string property) => values.TryGetValue(property + ".offset", out var v) ? (Vector2)v : Vector2.zero;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool ownCopy;

		/// <summary>The shared material; after <see cref="material"/> was read, this renderer's own copy.</summary>
		public Material sharedMaterial { get => shared; set { shared = value; ownCopy = false; } }
		/// <summary>This renderer's own copy of the shared material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!ownCopy && shared != null) { shared = new Material(shared); ownCopy = true; }
				return shared;
			}
			set => sharedMaterial = value;
		}
		internal override void Cloned() => ownCopy = false;
	}

	public class Mesh : Object
	{
		public Mesh() { Engine.assets.Add(this); }
		public Vector3[] vertices = new Vector3[0];
		public int vertexCount => vertices.Length;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float range = 10;
	}

	public class Camera : Behaviour
	{
		public TransparencySortMode transparencySortMode;
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Animator : Behaviour
	{
		/// <summary>The state playing now; the controller's entry state until Play names another.</summary>
		public string state = "Entry";
		internal readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>(StringComparer.Ordinal);
		public void SetBool(string name, bool value) => bools[name] = value;
		public void Play(string stateName, int layer = -1) => state = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) => state == name;
	}

	public class Rigidbody : Component
	{
		/// <summary>Mass and inertia are 1: a force or torque changes the velocity by itself times the step.</summary>
		public Vector3 velocity, angularVelocity;
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
		public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.deltaTime;

		internal void Step(float dt)
		{
			transform.position += velocity * dt;
			float speed = angularVelocity.magnitude;
			if (speed > 0) transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class MeshCollider : Collider { }

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider the ray meets within maxDistance on the mask's layers.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (var go in Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0).ToList())
			{
				foreach (var box in go.Live.OfType<BoxCollider>().Where(b => b.enabled))
				{
					Vector3 o = box.transform.InverseTransformPoint(origin) - box.center, d = box.transform.InverseTransformDirection(dir);
					float near = 0, far = maxDistance;
					bool miss = false;
					for (int axis = 0; axis < 3 && !miss; axis++)
					{
						float oa = axis == 0 ? o.x : axis == 1 ? o.y : o.z, da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
						float half = (axis == 0 ? box.size.x : axis == 1 ? box.size.y : box.size.z) / 2;
						if (Math.Abs(da) < 1e-9f) { miss = oa < -half || oa > half; continue; }
						float t1 = (-half - oa) / da, t2 = (half - oa) / da;
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
						miss = near > far;
					}
					if (!miss && (!found || near < hitInfo.distance))
					{
						found = true;
						hitInfo = new RaycastHit { distance = near, point = origin + dir * near, collider = box };
					}
				}
			}
			return found;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material(Shader.Find("GUI/Text Shader")) { name = "Font Material" };
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioClip : Object
	{
		public int samples, channels, frequency;
		internal float[] data;
		public float length => frequency > 0 ? (float)samples / frequency : 0;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			var clip = new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
			Engine.assets.Add(clip);
			return clip;
		}
		/// <summary>The older form with a 3D flag before the stream flag.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) =>
			Create(name, lengthSamples, channels, frequency, stream);
		public bool SetData(float[] values, int offsetSamples)
		{
			Array.Copy(values, 0, data, offsetSamples * channels, Math.Min(values.Length, data.Length - offsetSamples * channels));
			return true;
		}
	}

	public static class AudioSettings
	{
		/// <summary>The audio clock in seconds: unscaled, so a time scale of 0 does not hold it.</summary>
		public static double dspTime => Engine.dspTime;
	}

	/// <summary>Plays its clip on the audio clock and stops by itself at the clip's end.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		double startDsp = -1;
		float pausedAt = -1;
		bool scheduled;

		public bool isPlaying => startDsp >= 0;
		/// <summary>The play position in seconds.</summary>
		public float time
		{
			get => startDsp >= 0 ? (float)Math.Max(0, Engine.dspTime - startDsp) : pausedAt > 0 ? pausedAt : 0;
			set { if (startDsp >= 0) startDsp = Engine.dspTime - value; else pausedAt = value; }
		}

		/// <summary>Starts the clip, or resumes it where Pause left it.</summary>
		public void Play()
		{
			if (!clip) return;
			float from = pausedAt > 0 ? pausedAt : 0;
			pausedAt = -1;
			startDsp = Engine.dspTime - from;
			scheduled = false;
			Engine.Audio(this, from > 0 ? "resumes " + Name + " at " + Fmt.N(from) + " s" : "plays " + Name);
		}
		/// <summary>Starts the clip when the audio clock reaches dspTime.</summary>
		public void PlayScheduled(double dspTime)
		{
			pausedAt = -1;
			startDsp = dspTime;
			scheduled = true;
		}
		public void Pause()
		{
			if (startDsp < 0) return;
			pausedAt = time;
			startDsp = -1;
			Engine.Audio(this, "pauses " + Name + " at " + Fmt.N(pausedAt) + " s");
		}
		public void Stop()
		{
			if (startDsp < 0 && pausedAt < 0) return;
			bool wasPlaying = startDsp >= 0 && !(scheduled && Engine.dspTime < startDsp);
			startDsp = -1;
			pausedAt = -1;
			if (wasPlaying) Engine.Audio(this, "stops " + Name);
		}

		string Name => clip ? clip.name : "no clip";

		/// <summary>Each frame: a scheduled start that has come, and the end of the clip.</summary>
		internal void Tick()
		{
			if (startDsp < 0) return;
			if (scheduled && Engine.dspTime >= startDsp)
			{
				scheduled = false;
				Engine.Audio(this, "plays " + Name + " at dsp " + Fmt.N(startDsp));
			}
			if (!scheduled && (!clip || Engine.dspTime - startDsp >= clip.length))
			{
				if (loop && clip && clip.length > 0) { startDsp += clip.length; return; }
				startDsp = -1;
				Engine.Audio(this, "ends " + Name);
			}
		}

		internal override void Cloned() { startDsp = -1; pausedAt = -1; scheduled = false; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
