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
		((IDictionary)typeof(EventRouter).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		UnityEngine.Random.seed = 1;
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

	/// <summary>Runs frames until the condition holds (at most the given seconds of frames).</summary>
	public static bool RunUntil(Func<bool> done, float seconds = 10f) {
		for (int i = 0; i < Mathf.CeilToInt(seconds / Host.frameTime); i++) {
			if (done()) return true;
			Host.Frame();
		}
		return done();
	}
}
