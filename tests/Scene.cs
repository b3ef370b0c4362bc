// The host's part for the tests: puts the engine stand-in and the game's static state back to
// their start, lays out scripts on GameObjects and fills their unassigned serialized fields with
// blank objects, as a scene would hold them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Scene {
	public static readonly string[] BuildOrder = { "Init", "CNLogo", "Selmetec", "Title", "Debug", "AdventureTime", "InstantLoad", "MapTest2", "AdventureTimeStressTest", "LoadingScreen" };
	static readonly Dictionary<FieldInfo, object> globals = new Dictionary<FieldInfo, object>();

	static Scene() {
		foreach (FieldInfo f in typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)) {
			if (!f.IsLiteral && !f.IsInitOnly) globals[f] = Copy(f.GetValue(null));
		}
	}

	static object Copy(object value) {
		Array a = value as Array;
		return a == null ? value : a.Clone();
	}

	/// <summary>A new start: no objects, time 0, no input, empty settings, Globals as at launch, no listeners.</summary>
	public static void Reset() {
		Host.Reset();
		Host.buildOrder = new List<string>(BuildOrder);
		foreach (KeyValuePair<FieldInfo, object> g in globals) g.Key.SetValue(null, Copy(g.Value));
		Handlers().Clear();
		UnityEngine.Random.seed = 1;
	}

	/// <summary>EventRouter's table of handlers by event name (the router keeps it private).</summary>
	public static IDictionary Handlers() {
		return (IDictionary)typeof(EventRouter).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	/// <summary>A private field of a script, for state nothing public shows.</summary>
	public static T Private<T>(object script, string field) {
		return (T)script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);
	}

	/// <summary>An object as art would give it: renderer, sound, animation, particles and text.</summary>
	public static GameObject Blank(string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Animator>();
		go.AddComponent<Animation>();
		go.AddComponent<ParticleSystem>();
		go.AddComponent<TextMesh>();
		go.AddComponent<EasyFontTextMesh>();
		return go;
	}

	/// <summary>A blank object under the parent (no parent when null).</summary>
	public static GameObject Child(GameObject parent, string name) {
		GameObject go = Blank(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>n blank objects under the parent, named name0, name1 and so on.</summary>
	public static GameObject[] Children(GameObject parent, string name, int n) {
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) all[i] = Child(parent, name + i);
		return all;
	}

	/// <summary>A blank object under a blank parent of its own, as the HUD's roots hold their parts.</summary>
	public static GameObject Parented(string name) {
		GameObject go = Blank(name);
		go.transform.parent = Blank(name + "Root").transform;
		return go;
	}

	/// <summary>A blank object, switched off.</summary>
	public static GameObject Inactive(string name) {
		GameObject go = Blank(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>The main camera: a blank object tagged "MainCamera" with a Camera.</summary>
	public static GameObject MainCamera() {
		GameObject cam = Blank("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	/// <summary>Adds T to a new inactive object; Fill and Activate follow once the test has set its fields.</summary>
	public static T Add<T>(string name) where T : MonoBehaviour {
		GameObject go = Blank(name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	/// <summary>Fills every serialized field still unassigned: blank objects, empty arrays and strings.</summary>
	public static T Fill<T>(T script) where T : MonoBehaviour {
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
			object v = f.GetValue(script);
			if (v is UnityEngine.Object && (UnityEngine.Object)v) continue;
			if (v != null && !(v is UnityEngine.Object)) continue;
			object blank = Make(f.FieldType, f.Name);
			if (blank != null) f.SetValue(script, blank);
		}
		return script;
	}

	static object Make(Type t, string name) {
		if (t == typeof(string)) return "";
		if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
		if (t == typeof(GameObject)) return Blank(name);
		if (typeof(MonoBehaviour).IsAssignableFrom(t)) return null;
		if (typeof(Component).IsAssignableFrom(t)) {
			GameObject go = Blank(name);
			Component c = (Component)typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(t).Invoke(go, null);
			return c ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract) {
			UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}
		return null;
	}

	/// <summary>Fills and activates: Awake and OnEnable run now, Start at the next frame.</summary>
	public static T Start<T>(T script) where T : MonoBehaviour {
		Fill(script).gameObject.SetActive(true);
		return script;
	}

	/// <summary>T added to the object and filled, set run on it, the object's activity kept.</summary>
	public static T Comp<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour {
		bool active = go.activeSelf;
		go.SetActive(false);
		T t = Fill(go.AddComponent<T>());
		if (set != null) set(t);
		go.SetActive(active);
		return t;
	}

	/// <summary>T on a blank object of its own, filled; the object stays inactive unless asked.</summary>
	public static T Part<T>(string name, bool active = false, Action<T> set = null) where T : MonoBehaviour {
		GameObject go = Inactive(name);
		T t = Comp(go, set);
		go.SetActive(active);
		return t;
	}

	/// <summary>Runs frames until the condition holds (at most the given seconds of frames).</summary>
	public static bool RunUntil(Func<bool> done, float seconds = 10f) {
		for (int i = 0; i < Mathf.CeilToInt(seconds / Host.frameTime); i++) {
			if (done()) return true;
			Host.Frame();
		}
		return done();
	}

	/// <summary>A tap where the pointer is: mouse button 0 down one frame, up the next.</summary>
	public static void Tap() {
		Input.SetMouseButton(0, true);
		Host.Frame();
		Input.SetMouseButton(0, false);
		Host.Frame();
	}

	/// <summary>A tap on the target at its point on the camera's screen.</summary>
	public static void Tap(Camera cam, GameObject target) {
		Input.SetMousePosition(cam.WorldToScreenPoint(target.transform.position));
		Tap();
	}

	/// <summary>The key held down for one frame, then let go.</summary>
	public static void Press(KeyCode key) {
		Input.SetKey(key, true);
		Host.Frame();
		Input.SetKey(key, false);
	}

	/// <summary>Init as the boot level holds it, run until it asks for a level; returns that level's name.</summary>
	public static string Boot() {
		string asked = null;
		Host.LevelLoaded += (index, name) => asked = name;
		GameObject boot = new GameObject("Init");
		boot.SetActive(false);
		Fill(boot.AddComponent<Init>());
		boot.SetActive(true);
		RunUntil(() => asked != null, 1f);
		return asked;
	}
}
