// Stand-in for the Unity engine's player loop. The host program (the example, the tests) lays out
// a scene with GameObjects, sets input, and calls Host.Frame() to advance one frame; the scripts'
// messages are found by name and called in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal class Pending {
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle;
			public object wait;
			public float resumeAt;
			public int steppedFrame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static float fixedTime;

		/// <summary>Length of one frame in real seconds.</summary>
		public static float frameTime = 1f / 60f;

		/// <summary>Scene names in build order (Application.LoadLevel by index reads it).</summary>
		public static List<string> buildOrder = new List<string>();

		/// <summary>Told after a level load has cleared the scene: lay out the next one here.</summary>
		public static event Action<int, string> LevelLoaded;

		/// <summary>Exceptions thrown by scripts; as in Unity they are logged and the frame goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Destroys every object and puts time, input, scenes and settings back to their start.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) go.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			routines.Clear();
			toDestroy.Clear();
			touching.Clear();
			errors.Clear();
			LevelLoaded = null;
			buildOrder = new List<string>();
			fixedTime = 0f;
			Time.Reset();
			Input.Reset();
			Application.Reset();
			PlayerPrefs.Reset();
			Screen.SetResolution(1280, 720, true);
		}

		/// <summary>Runs one frame: Start, FixedUpdate and triggers, Update, coroutines and Invoke,
		/// LateUpdate, then the end of the frame (destroys, level loads).</summary>
		public static void Frame() {
			Time.Advance(frameTime);
			Input.NextFrame();
			Starts();
			fixedTime += Time.deltaTime;
			// The fixed step is frameTime, so FixedUpdate runs about once per frame of scaled
			// time. Unity steps by its own fixed timestep instead.
			while (fixedTime >= frameTime * 0.999f && Time.timeScale > 0f) {
				fixedTime -= frameTime;
				Each("FixedUpdate");
				Physics.Triggers(touching);
			}
			Each("Update");
			foreach (Animation anim in Live<Animation>()) {
				if (anim.enabled && anim.gameObject.activeInHierarchy) anim.Advance(Time.deltaTime);
			}
			Routines();
			Invokes();
			Each("LateUpdate");
			foreach (Camera cam in Live<Camera>()) {
				if (cam.enabled && cam.gameObject.activeInHierarchy) {
					Broadcast(cam.gameObject, "OnPreRender", null);
					Broadcast(cam.gameObject, "OnPostRender", null);
				}
			}
			EndOfFrame();
		}

		/// <summary>Runs n frames.</summary>
		public static void Frames(int n) {
			for (int i = 0; i < n; i++) Frame();
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds) {
			Frames(Mathf.CeilToInt(seconds / frameTime));
		}

		/// <summary>Sends OnApplicationPause to every script, as when the app goes to the background.</summary>
		public static void Pause(bool paused) {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnApplicationPause", paused, false);
			}
		}

		internal static IEnumerable<T> Live<T>() where T : Component {
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component c in go.components.ToArray()) {
					if (!c.destroyed && c is T) yield return (T)c;
				}
			}
		}

		static void Starts() {
			bool any = true;
			while (any) {
				any = false;
				foreach (MonoBehaviour b in behaviours.ToArray()) {
					if (!b.started && b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
						b.started = true;
						any = true;
						Call(b, "Start", null, false);
					}
				}
			}
		}

		static void Each(string message) {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message, null, false);
			}
		}

		static void Broadcast(GameObject go, string message, object arg) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) Call(c, message, arg, false);
			}
		}

		internal static void SendTrigger(Collider to, Collider other) {
			Broadcast(to.gameObject, "OnTriggerEnter", other);
		}

		static void Invokes() {
			foreach (Pending p in invokes.ToArray()) {
				if (p.at <= Time.time && invokes.Contains(p)) {
					invokes.Remove(p);
					if (!p.owner.destroyed) Call(p.owner, p.method, null, false);
				}
			}
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator body) {
			Coroutine handle = new Coroutine();
			if (!owner.gameObject.activeInHierarchy) {
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				handle.done = true;
				return handle;
			}
			Routine r = new Routine { owner = owner, body = body, handle = handle };
			routines.Add(r);
			Step(r);
			return handle;
		}

		static void Step(Routine r) {
			r.steppedFrame = Time.frameCount;
			bool more;
			try {
				more = r.body.MoveNext();
			}
			catch (Exception e) {
				Fail(e);
				more = false;
			}
			if (!more) {
				r.handle.done = true;
				routines.Remove(r);
				return;
			}
			r.wait = r.body.Current;
			WaitForSeconds w = r.wait as WaitForSeconds;
			if (w != null) r.resumeAt = Time.time + w.seconds;
		}

		static void Routines() {
			foreach (Routine r in routines.ToArray()) {
				if (!routines.Contains(r) || r.steppedFrame == Time.frameCount) continue;
				if (r.owner.destroyed) {
					routines.Remove(r);
					continue;
				}
				// Only WaitForSeconds, AsyncOperation and Coroutine are waited on. Null and any
				// other yielded value, WaitForEndOfFrame and WaitForFixedUpdate included, resume
				// after Update on a later frame, unlike Unity.
				object w = r.wait;
				if (w is WaitForSeconds && Time.time < r.resumeAt) continue;
				if (w is AsyncOperation && !((AsyncOperation)w).isDone) continue;
				if (w is Coroutine && !((Coroutine)w).done) continue;
				Step(r);
			}
		}

		static MethodInfo Find(Type type, string name, int args) {
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == args) {
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a script's message by name; a missing method is skipped.</summary>
		internal static void Call(Component target, string name, object arg, bool sendArg) {
			MethodInfo m = null;
			if (arg != null || sendArg) m = Find(target.GetType(), name, 1);
			if (m == null) m = Find(target.GetType(), name, 0);
			if (m == null) return;
			try {
				m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
			catch (TargetInvocationException e) {
				Fail(e.InnerException);
			}
			catch (ArgumentException e) {
				Fail(e);
			}
		}

		static void Fail(Exception e) {
			errors.Add(e);
			Console.Error.WriteLine("[script error] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Added(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			if (c.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake", null, false);
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null, false);
		}

		internal static void Propagate(GameObject go, bool active) {
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				if (active) {
					if (go.activeInHierarchy) Wake(b);
				}
				else {
					routines.RemoveAll(r => r.owner == b);
					if (b.awoken && b.enabled) Call(b, "OnDisable", null, false);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.owner.selfActive) Propagate(child.owner, active);
			}
		}

		internal static void EnabledChanged(Behaviour c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !b.awoken || !b.gameObject.activeInHierarchy) return;
			Call(b, b.enabled ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void Destroy(Object obj) {
			if (obj != null && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void EndOfFrame() {
			foreach (Object o in toDestroy.ToArray()) Remove(o);
			toDestroy.Clear();
			Application.EndOfFrame();
		}

		/// <summary>
		/// Destroyed scripts get OnDisable here, but OnDestroy is never sent, unlike in Unity.
		/// </summary>
		static void Remove(Object o) {
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null) {
				if (go.activeInHierarchy) Propagate(go, false);
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.owner);
				foreach (Component c in go.components) Forget(c);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				objects.Remove(go);
				go.destroyed = true;
				return;
			}
			Component comp = o as Component;
			if (comp != null) {
				MonoBehaviour b = comp as MonoBehaviour;
				if (b != null && b.awoken && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable", null, false);
				comp.gameObject.components.Remove(comp);
				Forget(comp);
				return;
			}
			o.destroyed = true;
		}

		static void Forget(Component c) {
			c.destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Remove(b);
			invokes.RemoveAll(p => p.owner == b);
			routines.RemoveAll(r => r.owner == b);
		}

		/// <summary>Clears the scene for a level load and tells the host.</summary>
		internal static void ClearScene(int index, string name) {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parentTransform == null) Remove(go);
			}
			touching.Clear();
			if (LevelLoaded != null) LevelLoaded(index, name);
		}
	}
}
