// Stand-in for the Unity engine's built-in components and assets. Cameras, colliders and the
// raycast compute for real; audio, animation, rendering and particles only hold their state:
// nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		public bool orthographic { get; set; }
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		internal float nearClipPlane { get; set; } = 0.3f;
		public int cullingMask { get; set; } = -1;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }
		public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

		/// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
		public static Camera main {
			get {
				foreach (Camera c in Host.Live<Camera>()) {
					if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		float Aspect { get { return (Screen.width * rect.width) / (Screen.height * rect.height); } }

		// Viewport position of a screen point, -1..1 on both axes.
		Vector2 Normalized(Vector3 p) {
			float x = (p.x - rect.x * Screen.width) / (rect.width * Screen.width);
			float y = (p.y - rect.y * Screen.height) / (rect.height * Screen.height);
			return new Vector2(x * 2f - 1f, y * 2f - 1f);
		}

		// Camera-space point at the given depth under a screen point.
		Vector3 Local(Vector3 screen, float depth) {
			Vector2 n = Normalized(screen);
			if (orthographic) return new Vector3(n.x * orthographicSize * Aspect, n.y * orthographicSize, depth);
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(n.x * tan * Aspect * depth, n.y * tan * depth, depth);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 near = transform.position + transform.rotation * Local(position, nearClipPlane);
			Vector3 dir = orthographic ? transform.forward : near - transform.position;
			return new Ray(near, dir);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return transform.position + transform.rotation * Local(position, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx, ny;
			if (orthographic) {
				nx = local.x / (orthographicSize * Aspect);
				ny = local.y / orthographicSize;
			}
			else {
				float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				nx = local.x / (local.z * tan * Aspect);
				ny = local.y / (local.z * tan);
			}
			return new Vector3((rect.x + (nx + 1f) * 0.5f * rect.width) * Screen.width, (rect.y + (ny + 1f) * 0.5f * rect.height) * Screen.height, local.z);
		}
	}

	internal struct Bounds {
		public Vector3 min, max;

		internal bool Intersects(Bounds o) {
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}

		internal Vector3 Closest(Vector3 p) {
			return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
		}
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal virtual Bounds WorldBounds { get { return new Bounds(); } }

		internal virtual bool Overlaps(Collider other) {
			return WorldBounds.Intersects(other.WorldBounds);
		}

		internal virtual bool Hit(Ray ray, out float distance) {
			Bounds b = WorldBounds;
			// Because tmin starts at 0, a ray whose origin lies inside the bounds hits at distance
			// 0. Unity's raycasts do not detect a collider that contains the ray's origin.
			float tmin = 0f, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i], d = ray.direction[i];
				if (Mathf.Abs(d) < 1e-8f) {
					if (o < b.min[i] || o > b.max[i]) {
						distance = 0f;
						return false;
					}
					continue;
				}
				float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
				if (t1 > t2) {
					float t = t1;
					t1 = t2;
					t2 = t;
				}
				tmin = Mathf.Max(tmin, t1);
				tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) {
					distance = 0f;
					return false;
				}
			}
			distance = tmin;
			return true;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		/// <summary>
		/// A rotated box is reduced to the axis-aligned box around its eight world corners.
		/// Raycasts and overlaps then test that larger box, where Unity tests the oriented box
		/// itself.
		/// </summary>
		internal override Bounds WorldBounds {
			get {
				Bounds b = new Bounds();
				b.min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
				b.max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
				for (int i = 0; i < 8; i++) {
					Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f));
					Vector3 w = transform.TransformPoint(corner);
					b.min = new Vector3(Mathf.Min(b.min.x, w.x), Mathf.Min(b.min.y, w.y), Mathf.Min(b.min.z, w.z));
					b.max = new Vector3(Mathf.Max(b.max.x, w.x), Mathf.Max(b.max.y, w.y), Mathf.Max(b.max.z, w.z));
				}
				return b;
			}
		}

		internal override bool Overlaps(Collider other) {
			if (other is SphereCollider) return other.Overlaps(this);
			return base.Overlaps(other);
		}
	}

	public class SphereCollider : Collider {
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;

		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		internal float WorldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}

		internal override Bounds WorldBounds {
			get {
				Vector3 r = Vector3.one * WorldRadius;
				return new Bounds { min = WorldCenter - r, max = WorldCenter + r };
			}
		}

		internal override bool Overlaps(Collider other) {
			SphereCollider s = other as SphereCollider;
			if (s != null) return Vector3.Distance(WorldCenter, s.WorldCenter) <= WorldRadius + s.WorldRadius;
			return Vector3.Distance(other.WorldBounds.Closest(WorldCenter), WorldCenter) <= WorldRadius;
		}

		internal override bool Hit(Ray ray, out float distance) {
			Vector3 oc = ray.origin - WorldCenter;
			float b = Vector3.Dot(oc, ray.direction);
			float c = oc.sqrMagnitude - WorldRadius * WorldRadius;
			float disc = b * b - c;
			distance = 0f;
			if (disc < 0f) return false;
			float t = -b - Mathf.Sqrt(disc);
			// An origin inside the sphere gives a hit on the far side here, where Unity's raycast
			// ignores a collider that contains the origin.
			if (t < 0f) t = -b + Mathf.Sqrt(disc);
			if (t < 0f) return false;
			distance = t;
			return true;
		}
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask(int value) {
			return new LayerMask { value = value };
		}
	}

	public static class Physics {
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}

		/// <summary>The nearest enabled collider on an active object of the mask within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (Collider c in Host.Live<Collider>()) {
				if (!c.Live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				if (c.Hit(ray, out d) && d <= best) {
					best = d;
					found = true;
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
				}
			}
			return found;
		}

		// Sends OnTriggerEnter to both sides of each pair of colliders that began to overlap.
		internal static void Triggers(HashSet<long> touching) {
			List<Collider> live = new List<Collider>();
			foreach (Collider c in Host.Live<Collider>()) {
				if (c.Live) live.Add(c);
			}
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> began = new List<Collider[]>();
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = live[i], b = live[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					long key = ((long)Mathf.Min(a.id, b.id) << 32) | (long)(uint)Mathf.Max(a.id, b.id);
					now.Add(key);
					if (!touching.Contains(key)) began.Add(new Collider[] { a, b });
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach (Collider[] pair in began) {
				if (pair[0].Live && pair[1].Live) Host.SendTrigger(pair[0], pair[1]);
				if (pair[0].Live && pair[1].Live) Host.SendTrigger(pair[1], pair[0]);
			}
		}
	}

	public class AudioClip : Object {
		/// <summary>A blank clip plays for one second.</summary>
		public float length { get; set; } = 1f;
	}

	/// <summary>Plays nothing; a clip counts as playing until its length has passed (in real time, at
	/// its pitch) or Stop, unless it loops.</summary>
	public class AudioSource : Behaviour {
		bool playing;
		float startedAt, offset;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }

		float Elapsed { get { return offset + (Time.realtimeSinceStartup - startedAt) * Mathf.Abs(pitch); } }

		public bool isPlaying {
			get { return playing && clip != null && (loop || Elapsed < clip.length); }
		}

		public float time {
			get {
				if (!playing || clip == null) return offset;
				return loop && clip.length > 0f ? Elapsed % clip.length : Mathf.Min(Elapsed, clip.length);
			}
			set {
				offset = value;
				startedAt = Time.realtimeSinceStartup;
			}
		}

		/// <summary>As in Unity, a disabled source or one on an inactive object does not play.</summary>
		public void Play() {
			if (!enabled || !gameObject.activeInHierarchy) return;
			playing = true;
			startedAt = Time.realtimeSinceStartup;
		}

		public void Stop() {
			playing = false;
			offset = 0f;
		}
	}

	public class AudioListener : Behaviour {
	}

	public class AudioLowPassFilter : Behaviour {
	}

	public class AudioEchoFilter : Behaviour {
	}

	public class AudioChorusFilter : Behaviour {
		public float delay { get; set; } = 40f;
		public float rate { get; set; } = 0.8f;
	}

	/// <summary>Keeps the parameters, the state played, the speed and the layer weights.</summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();

		public float speed { get; set; } = 1f;

		/// <summary>The state last played on each layer.</summary>
		internal readonly Dictionary<int, string> playing = new Dictionary<int, string>();

		T Get<T>(string name) {
			object v;
			return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T);
		}

		public bool GetBool(string name) { return Get<bool>(name); }
		public float GetFloat(string name) { return Get<float>(name); }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }

		public float GetLayerWeight(int layerIndex) {
			float w;
			return weights.TryGetValue(layerIndex, out w) ? w : (layerIndex == 0 ? 1f : 0f);
		}

		public void SetLayerWeight(int layerIndex, float weight) {
			weights[layerIndex] = weight;
		}

		public void Play(string stateName) {
			Play(stateName, 0);
		}

		public void Play(string stateName, int layer) {
			playing[layer] = stateName;
		}
	}

	public class AnimationState : TrackedReference {
		public string name { get; internal set; }
		public float length { get; set; } = 1f;
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		internal bool playing;

		public float normalizedTime {
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
	}

	/// <summary>Legacy animation: states by name; playing one restarts it and stops the others; the
	/// playing state advances with the frames.</summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The clip played by Play() without a name.</summary>
		public string defaultClip { get; set; } = "Default";

		/// <summary>
		/// An unknown name creates an empty state here, while Unity's indexer returns null for a
		/// clip the component does not have.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) {
					s = new AnimationState { name = name };
					states[name] = s;
				}
				return s;
			}
		}

		public bool Play() {
			return Play(defaultClip);
		}

		/// <summary>
		/// Returns true even for a name never added, creating its state, where Unity returns false
		/// when the clip cannot be played.
		/// </summary>
		public bool Play(string animation) {
			foreach (AnimationState s in states.Values) s.playing = false;
			AnimationState state = this[animation];
			state.time = 0f;
			state.playing = true;
			return true;
		}

		public void Stop() {
			foreach (AnimationState s in states.Values) s.playing = false;
		}

		// Playing states run at their speed; at either end a state stops and goes back to 0.
		internal void Advance(float deltaTime) {
			foreach (AnimationState s in states.Values) {
				if (!s.playing) continue;
				s.time += deltaTime * s.speed;
				if (s.time >= s.length || s.time < 0f) {
					s.playing = false;
					s.time = 0f;
				}
			}
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		internal float simulated;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void Clear() { simulated = 0f; }
		/// <summary>
		/// Only adds to a running total, continuing from the last value. Unity's Simulate restarts
		/// the system by default before advancing it.
		/// </summary>
		public void Simulate(float t) { simulated += t; }
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class RenderTexture : Texture {
	}

	public class Font : Object {
	}

	public class Shader : Object {
		internal static readonly Dictionary<string, Vector4> globals = new Dictionary<string, Vector4>();

		public static void SetGlobalVector(string propertyName, Vector4 vec) {
			globals[propertyName] = vec;
		}
	}

	/// <summary>Keeps its colour, textures, offsets and named values.</summary>
	public class Material : Object {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Color color { get; set; } = Color.white;

		public Texture mainTexture {
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset {
			get { return GetTextureOffset("_MainTex"); }
			set { SetTextureOffset("_MainTex", value); }
		}

		public float GetFloat(string propertyName) {
			float v;
			return floats.TryGetValue(propertyName, out v) ? v : 0f;
		}

		public void SetFloat(string propertyName, float value) {
			floats[propertyName] = value;
		}

		public Texture GetTexture(string propertyName) {
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetTexture(string propertyName, Texture texture) {
			textures[propertyName] = texture;
		}

		internal Vector2 GetTextureOffset(string propertyName) {
			Vector2 v;
			return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			offsets[propertyName] = offset;
		}
	}

	public class Renderer : Component {
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
	}

	public class TextMesh : Component {
		public string text { get; set; } = "";
		public Font font { get; set; }
	}

	public class GUIElement : Behaviour {
	}

	public class GUITexture : GUIElement {
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture { get; set; }
	}

	public class Mesh : Object {
		internal int boundsRecalculated;

		public void RecalculateBounds() {
			boundsRecalculated++;
		}
	}

	public class MeshFilter : Component {
		public Mesh mesh { get; set; } = new Mesh();
	}
}
