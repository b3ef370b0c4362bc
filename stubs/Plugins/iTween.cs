// Stand-in for the iTween plug-in: written from the game's calls, not from the plug-in's source. Each call adds an iTween component to its target that tweens over time and calls back by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Only part of real iTween's easing list is here; names such as easeInCubic or spring are
	/// missing, so such a name given as a string falls back to easeOutExpo through Choice.
	/// </summary>
	public enum EaseType {
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInOutCubic,
		easeInQuart,
		easeOutQuart,
		easeInOutQuart,
		easeInSine,
		easeOutSine,
		easeInOutSine,
		easeInExpo,
		easeOutExpo,
		easeInOutExpo,
		linear,
		easeOutBounce,
		easeInBack,
		easeOutBack,
		easeOutElastic
	}

	public enum LoopType {
		none,
		loop,
		pingPong
	}

	enum Method { MoveTo, MoveBy, RotateTo, RotateBy, ScaleTo, ScaleBy, ColorTo, AudioTo, ValueTo, ShakePosition, ShakeRotation, CameraFade }

	// The plain-colour texture CameraTexture makes: only its colour is kept.
	sealed class Swatch : Texture2D {
		internal Color color;
	}

	// A tween ends when less than this is left, so legs chained by "delay" hand over in one frame.
	const float FinishSlack = 1e-4f;

	static readonly List<iTween> tweens = new List<iTween>();
	static GameObject cameraFade;
	static int realFrame = -1;
	static float realSeen, realDelta;

	Method method;
	string kind, tweenName;
	Dictionary<string, object> args;
	float time, delay, elapsed, lastReal, lastEase;
	EaseType ease;
	LoopType loop;
	bool realTime, isLocal, worldSpace, running, stopped, paused, reverse, fixedEnds;
	Vector3 v0, v1, offset, basis, lastSet;
	Vector3[] path;
	float[] pathEnds;
	Color c0, c1;
	bool colorValue;
	float f0, f1;
	AudioSource source;

	// ---- Arguments

	/// <summary>A Hashtable of key/value pairs; keys are matched case-insensitively.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// Real iTween's Hash logs an error and returns null when given an odd number of arguments;
		// this stub drops the unpaired last value and also skips pairs whose key is null.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] != null) h[args[i]] = args[i + 1];
		}
		return h;
	}

	static Dictionary<string, object> Read(Hashtable h) {
		Dictionary<string, object> a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		if (h == null) return a;
		foreach (DictionaryEntry e in h) {
			if (e.Key != null) a[e.Key.ToString()] = e.Value;
		}
		return a;
	}

	static object Value(Dictionary<string, object> a, string key) {
		object o;
		return a.TryGetValue(key, out o) ? o : null;
	}

	static float Num(Dictionary<string, object> a, string key, float def) {
		object o = Value(a, key);
		return o == null ? def : Convert.ToSingle(o);
	}

	static bool Flag(Dictionary<string, object> a, string key) {
		object o = Value(a, key);
		return o != null && Convert.ToBoolean(o);
	}

	// The key's Vector3 (or what read gives for a Transform), else current; then x/y/z replace single components.
	static Vector3 Goal(Dictionary<string, object> a, string key, Vector3 current, Func<Transform, Vector3> read) {
		Vector3 v = current;
		object o = Value(a, key);
		if (o is Vector3) v = (Vector3)o;
		else if (o is Transform && read != null) v = read((Transform)o);
		else if (o is GameObject && read != null) v = read(((GameObject)o).transform);
		v.x = Num(a, "x", v.x);
		v.y = Num(a, "y", v.y);
		v.z = Num(a, "z", v.z);
		return v;
	}

	static T Choice<T>(Dictionary<string, object> a, string key, T def) where T : struct {
		object o = Value(a, key);
		if (o is T) return (T)o;
		T parsed;
		if (o is string && Enum.TryParse((string)o, true, out parsed)) return parsed;
		return def;
	}

	// ---- Transform access (world, or local with "islocal")

	static Vector3 GetPos(Transform t, bool local) {
		return local ? t.localPosition : t.position;
	}

	static void SetPos(Transform t, bool local, Vector3 v) {
		if (local) t.localPosition = v;
		else t.position = v;
	}

	static Vector3 GetEuler(Transform t, bool local) {
		return local ? t.localEulerAngles : t.eulerAngles;
	}

	// Without a parent the local angles are the world ones, and setting them keeps them readable.
	static void SetEuler(Transform t, bool local, Vector3 v) {
		if (local || t.parent == null) t.localEulerAngles = v;
		else t.eulerAngles = v;
	}

	static Vector3 Mix(Vector3 a, Vector3 b, float e) {
		float s = 1f - e;
		return new Vector3(a.x * s + b.x * e, a.y * s + b.y * e, a.z * s + b.z * e);
	}

	static Color Mix(Color a, Color b, float e) {
		float s = 1f - e;
		return new Color(a.r * s + b.r * e, a.g * s + b.g * e, a.b * s + b.b * e, a.a * s + b.a * e);
	}

	// ---- Tween calls

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, Method.MoveTo, args);
	}

	public static void MoveBy(GameObject target, Hashtable args) {
		Launch(target, Method.MoveBy, args);
	}

	/// <summary>Puts the target at the given position now and tweens it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args) {
		iTween t = Launch(target, Method.MoveTo, args);
		bool local = t.isLocal;
		t.v1 = GetPos(t.transform, local);
		t.v0 = Goal(t.args, "position", t.v1, tr => GetPos(tr, local));
		t.Fix();
		SetPos(t.transform, local, t.v0);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, Method.RotateTo, args);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time) {
		RotateTo(target, Hash("rotation", rotation, "time", time));
	}

	/// <summary>Amounts are in full turns (0.25 = 90 degrees).</summary>
	public static void RotateBy(GameObject target, Hashtable args) {
		Launch(target, Method.RotateBy, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, Method.ScaleTo, args);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	/// <summary>Multiplies the scale by "amount".</summary>
	public static void ScaleBy(GameObject target, Hashtable args) {
		Launch(target, Method.ScaleBy, args);
	}

	public static void ScaleFrom(GameObject target, Hashtable args) {
		iTween t = Launch(target, Method.ScaleTo, args);
		t.v1 = t.transform.localScale;
		t.v0 = Goal(t.args, "scale", t.v1, tr => tr.localScale);
		t.Fix();
		t.transform.localScale = t.v0;
	}

	public static void ColorTo(GameObject target, Hashtable args) {
		Launch(target, Method.ColorTo, args);
	}

	public static void AudioTo(GameObject target, Hashtable args) {
		Launch(target, Method.AudioTo, args);
	}

	public static void AudioTo(GameObject target, float volume, float pitch, float time) {
		AudioTo(target, Hash("volume", volume, "pitch", pitch, "time", time));
	}

	/// <summary>Tweens a float or Color from "from" to "to", sending each value to "onupdate".</summary>
	public static void ValueTo(GameObject target, Hashtable args) {
		iTween t = Launch(target, Method.ValueTo, args);
		object from = Value(t.args, "from"), to = Value(t.args, "to");
		// Real iTween's ValueTo also tweens Vector2, Vector3 and Rect values; this stub handles
		// only Color and treats every other "from" or "to" as a float.
		if (from is Color || to is Color) {
			t.colorValue = true;
			t.c0 = from is Color ? (Color)from : Color.white;
			t.c1 = to is Color ? (Color)to : t.c0;
		}
		else {
			t.f0 = from == null ? 0f : Convert.ToSingle(from);
			t.f1 = to == null ? t.f0 : Convert.ToSingle(to);
		}
		t.fixedEnds = true;
	}

	public static void ShakePosition(GameObject target, Hashtable args) {
		Launch(target, Method.ShakePosition, args);
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time) {
		ShakePosition(target, Hash("amount", amount, "time", time));
	}

	public static void ShakeRotation(GameObject target, Hashtable args) {
		Launch(target, Method.ShakeRotation, args);
	}

	static iTween Launch(GameObject target, Method method, Hashtable hash) {
		iTween t = target.AddComponent<iTween>();
		t.Setup(method, Read(hash));
		tweens.Add(t);
		return t;
	}

	void Setup(Method m, Dictionary<string, object> a) {
		method = m;
		args = a;
		kind = Kind(m);
		time = Num(a, "time", 1f);
		delay = Num(a, "delay", 0f);
		ease = Choice(a, "easetype", EaseType.easeOutExpo);
		loop = Choice(a, "looptype", LoopType.none);
		realTime = Flag(a, "ignoretimescale");
		isLocal = Flag(a, "islocal");
		worldSpace = Choice(a, "space", Space.Self) == Space.World;
		tweenName = Value(a, "name") as string;
		lastReal = Time.realtimeSinceStartup;
	}

	// Tweens of one kind on one object replace each other; value tweens never do.
	static string Kind(Method m) {
		switch (m) {
			case Method.MoveTo: case Method.MoveBy: return "move";
			case Method.RotateTo: case Method.RotateBy: return "rotate";
			case Method.ScaleTo: case Method.ScaleBy: return "scale";
			case Method.ColorTo: return "color";
			case Method.AudioTo: return "audio";
			case Method.ShakePosition: return "shakeposition";
			case Method.ShakeRotation: return "shakerotation";
			case Method.CameraFade: return "camerafade";
			default: return null;
		}
	}

	// Stops the running tweens of this one's kind on its object.
	void Supersede() {
		if (kind == null) return;
		foreach (iTween t in Live()) {
			if (t != this && t.running && t.kind == kind && t.gameObject == gameObject) t.Kill();
		}
	}

	// The ends are set at the call (the From tweens): whatever ran before of this kind stops now.
	void Fix() {
		Supersede();
		fixedEnds = true;
	}

	// ---- Running

	void OnEnable() {
		lastReal = Time.realtimeSinceStartup;
	}

	void Update() {
		float now = Time.realtimeSinceStartup;
		float dt = realTime ? now - lastReal : Time.deltaTime;
		lastReal = now;
		if (stopped || paused) return;
		elapsed += dt;
		if (!running) {
			if (elapsed < delay) return;
			Begin();
		}
		float run = elapsed - delay;
		if (loop == LoopType.none || time <= 0f) {
			if (run >= time - FinishSlack) {
				Finish();
				return;
			}
			Step(run / time);
			return;
		}
		while (run >= time) {
			run -= time;
			elapsed -= time;
			if (loop == LoopType.pingPong) reverse = !reverse;
		}
		float p = run / time;
		Step(reverse ? 1f - p : p);
	}

	// The tween starts after its delay: it takes its start values now.
	void Begin() {
		running = true;
		Supersede();
		Transform tr = transform;
		bool local = isLocal;
		if (method == Method.ShakePosition) {
			basis = lastSet = GetPos(tr, local);
			offset = Vector3.zero;
		}
		else if (method == Method.ShakeRotation) {
			basis = lastSet = tr.localEulerAngles;
			offset = Vector3.zero;
		}
		if (fixedEnds) return;
		switch (method) {
			case Method.MoveTo:
				v0 = GetPos(tr, local);
				object p = Value(args, "path");
				if (p != null) BuildPath(p);
				else v1 = Goal(args, "position", v0, t => GetPos(t, local));
				break;
			case Method.MoveBy:
			case Method.ShakePosition:
			case Method.ShakeRotation:
				v1 = Goal(args, "amount", Vector3.zero, null);
				break;
			case Method.RotateBy:
				v1 = Goal(args, "amount", Vector3.zero, null) * 360f;
				break;
			case Method.RotateTo:
				v0 = GetEuler(tr, local);
				Vector3 g = Goal(args, "rotation", v0, t => GetEuler(t, local));
				v1 = v0 + new Vector3(Mathf.DeltaAngle(v0.x, g.x), Mathf.DeltaAngle(v0.y, g.y), Mathf.DeltaAngle(v0.z, g.z));
				break;
			case Method.ScaleTo:
				v0 = tr.localScale;
				v1 = Goal(args, "scale", v0, t => t.localScale);
				break;
			case Method.ScaleBy:
				v0 = tr.localScale;
				v1 = Vector3.Scale(v0, Goal(args, "amount", Vector3.one, null));
				break;
			case Method.ColorTo:
				// Real iTween's ColorTo also colours the children unless "includechildren" is
				// false; this stub changes only this object's own renderer or GUITexture.
				c0 = GetColor();
				c1 = c0;
				object c = Value(args, "color");
				if (c is Color) c1 = (Color)c;
				c1 = new Color(Num(args, "r", c1.r), Num(args, "g", c1.g), Num(args, "b", c1.b), Num(args, "a", c1.a));
				break;
			case Method.AudioTo:
				source = GetComponent<AudioSource>();
				// Real iTween logs an error when AudioTo finds no AudioSource; this stub says
				// nothing, and the tween runs its time without changing any sound.
				if (source == null) break;
				v0 = new Vector3(source.volume, source.pitch, 0f);
				v1 = new Vector3(Num(args, "volume", v0.x), Num(args, "pitch", v0.y), 0f);
				break;
			case Method.CameraFade:
				GUITexture gt = GetComponent<GUITexture>();
				c0 = gt != null ? gt.color : Color.clear;
				c1 = c0;
				c1.a = Num(args, "amount", 0f);
				break;
		}
	}

	// Through each point in order from where the object is, at an even speed over the whole path.
	void BuildPath(object p) {
		List<Vector3> points = new List<Vector3>();
		points.Add(v0);
		if (p is Vector3[]) {
			points.AddRange((Vector3[])p);
		}
		else if (p is Transform[]) {
			foreach (Transform t in (Transform[])p) points.Add(GetPos(t, isLocal));
		}
		if (points.Count > 1 && points[1] == v0) points.RemoveAt(0);
		if (points.Count == 1) points.Add(v0);
		path = points.ToArray();
		pathEnds = new float[path.Length - 1];
		float total = 0f;
		for (int i = 0; i < pathEnds.Length; i++) {
			total += Vector3.Distance(path[i], path[i + 1]);
			pathEnds[i] = total;
		}
		v1 = path[path.Length - 1];
	}

	Vector3 PathPoint(float e) {
		float d = e * pathEnds[pathEnds.Length - 1];
		int i = 0;
		while (i < pathEnds.Length - 1 && d > pathEnds[i]) i++;
		float start = i == 0 ? 0f : pathEnds[i - 1];
		float length = pathEnds[i] - start;
		return Mix(path[i], path[i + 1], length > 0f ? (d - start) / length : 1f);
	}

	void Step(float p) {
		bool shake = method == Method.ShakePosition || method == Method.ShakeRotation;
		Apply(shake ? p : Ease(ease, p), false);
	}

	// Sets the value at eased fraction e (end: the exact final value).
	void Apply(float e, bool end) {
		Transform tr = transform;
		switch (method) {
			case Method.MoveTo:
				SetPos(tr, isLocal, path != null ? PathPoint(e) : Mix(v0, v1, e));
				break;
			case Method.MoveBy:
				Vector3 d = v1 * (e - lastEase);
				if (worldSpace) tr.position = tr.position + d;
				else tr.Translate(d);
				break;
			case Method.RotateTo:
				SetEuler(tr, isLocal, Mix(v0, v1, e));
				break;
			case Method.RotateBy:
				tr.Rotate(v1 * (e - lastEase), worldSpace ? Space.World : Space.Self);
				break;
			case Method.ScaleTo:
			case Method.ScaleBy:
				tr.localScale = Mix(v0, v1, e);
				break;
			case Method.ColorTo:
				SetColor(Mix(c0, c1, e));
				break;
			case Method.CameraFade:
				GUITexture g = GetComponent<GUITexture>();
				if (g != null) g.color = Mix(c0, c1, e);
				break;
			case Method.AudioTo:
				if (source == null) break;
				Vector3 v = Mix(v0, v1, e);
				source.volume = v.x;
				source.pitch = v.y;
				break;
			case Method.ValueTo:
				string update = Value(args, "onupdate") as string;
				if (update != null) gameObject.SendMessage(update, colorValue ? (object)Mix(c0, c1, e) : f0 * (1f - e) + f1 * e);
				break;
			case Method.ShakePosition:
			case Method.ShakeRotation:
				Shake(end ? Vector3.zero : Jitter(v1 * (1f - e)));
				break;
		}
		lastEase = e;
	}

	static Vector3 Jitter(Vector3 a) {
		return new Vector3(UnityEngine.Random.Range(-a.x, a.x), UnityEngine.Random.Range(-a.y, a.y), UnityEngine.Random.Range(-a.z, a.z));
	}

	// Moves the shake offset to next; movement made by others meanwhile is kept.
	void Shake(Vector3 next) {
		Transform tr = transform;
		bool pos = method == Method.ShakePosition;
		Vector3 cur = pos ? GetPos(tr, isLocal) : tr.localEulerAngles;
		if (!Same(cur, lastSet)) basis = cur - offset;
		if (pos) {
			SetPos(tr, isLocal, basis + next);
			lastSet = GetPos(tr, isLocal);
		}
		else {
			tr.localEulerAngles = basis + next;
			lastSet = tr.localEulerAngles;
		}
		offset = next;
	}

	static bool Same(Vector3 a, Vector3 b) {
		return a.x == b.x && a.y == b.y && a.z == b.z;
	}

	Color GetColor() {
		Renderer r = GetComponent<Renderer>();
		if (r != null && r.material != null) return r.material.color;
		GUITexture g = GetComponent<GUITexture>();
		return g != null ? g.color : Color.white;
	}

	void SetColor(Color c) {
		Renderer r = GetComponent<Renderer>();
		if (r != null && r.material != null) {
			r.material.color = c;
			return;
		}
		GUITexture g = GetComponent<GUITexture>();
		if (g != null) g.color = c;
	}

	// Final value, the component goes, then "oncomplete" on "oncompletetarget" (else this object).
	void Finish() {
		Apply(1f, true);
		Kill();
		string done = Value(args, "oncomplete") as string;
		if (done == null) return;
		object to = Value(args, "oncompletetarget");
		GameObject target = to is GameObject ? (GameObject)to : gameObject;
		if (target == null) return;
		object param = Value(args, "oncompleteparams");
		if (param != null) target.SendMessage(done, param);
		else target.SendMessage(done);
	}

	void Kill() {
		stopped = true;
		running = false;
		tweens.Remove(this);
		Destroy(this);
	}

	static float Ease(EaseType type, float t) {
		float u = 1f - t;
		switch (type) {
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1f - u * u;
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * u * u;
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * u * u * u;
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuart: return 1f - u * u * u * u;
			case EaseType.easeInOutQuart: return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * u * u * u * u;
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI * 0.5f);
			case EaseType.easeInOutSine: return 0.5f * (1f - Mathf.Cos(t * Mathf.PI));
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * t - 10f);
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, 10f - 20f * t);
			case EaseType.easeInBack: return 2.70158f * t * t * t - 1.70158f * t * t;
			case EaseType.easeOutBack: return 1f - 2.70158f * u * u * u + 1.70158f * u * u;
			case EaseType.easeOutElastic:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin((10f * t - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
			case EaseType.easeOutBounce:
				const float n = 7.5625f, k = 2.75f;
				if (t < 1f / k) return n * t * t;
				if (t < 2f / k) { t -= 1.5f / k; return n * t * t + 0.75f; }
				if (t < 2.5f / k) { t -= 2.25f / k; return n * t * t + 0.9375f; }
				t -= 2.625f / k;
				return n * t * t + 0.984375f;
		}
		return t;
	}

	// ---- Controls

	static List<iTween> Live() {
		tweens.RemoveAll(t => t == null || t.stopped || t.gameObject == null);
		return new List<iTween>(tweens);
	}

	static List<iTween> On(GameObject target) {
		if (ReferenceEquals(target, null)) throw new NullReferenceException("iTween: the target GameObject is null.");
		List<iTween> found = new List<iTween>();
		foreach (iTween t in Live()) {
			if (t.gameObject == target) found.Add(t);
		}
		return found;
	}

	/// <summary>Stops every tween; no oncomplete is sent.</summary>
	public static void Stop() {
		foreach (iTween t in Live()) t.Kill();
	}

	public static void Stop(GameObject target) {
		foreach (iTween t in On(target)) t.Kill();
	}

	public static void Stop(GameObject target, bool includeChildren) {
		Stop(target);
		if (!includeChildren) return;
		Transform tr = target.transform;
		for (int i = 0; i < tr.childCount; i++) Stop(tr.GetChild(i).gameObject, true);
	}

	public static void StopByName(string name) {
		foreach (iTween t in Live()) {
			if (t.tweenName == name) t.Kill();
		}
	}

	public static void StopByName(GameObject target, string name) {
		foreach (iTween t in On(target)) {
			if (t.tweenName == name) t.Kill();
		}
	}

	public static void Pause() {
		foreach (iTween t in Live()) t.paused = true;
	}

	public static void Pause(GameObject target) {
		foreach (iTween t in On(target)) t.paused = true;
	}

	public static void Resume() {
		foreach (iTween t in Live()) t.paused = false;
	}

	/// <summary>The tweens on the object that have not ended or been stopped.</summary>
	public static int Count(GameObject target) {
		return On(target).Count;
	}

	// ---- One-step followers (no component): a fraction of the way to the target this frame

	static float Smoothing(Dictionary<string, object> a) {
		return Smoothing(Num(a, "time", 1f), Flag(a, "ignoretimescale"));
	}

	static float Smoothing(float time, bool real) {
		if (time <= 0f) return 1f;
		return Mathf.Clamp01((real ? RealDelta() : Time.deltaTime) / time);
	}

	// Real seconds since the previous frame, for the followers that keep no state of their own.
	static float RealDelta() {
		if (Time.frameCount != realFrame) {
			float now = Time.realtimeSinceStartup;
			if (realFrame == Time.frameCount - 1) realDelta = now - realSeen;
			else realDelta = Time.timeScale > 0f ? Time.deltaTime / Time.timeScale : 0f;
			realFrame = Time.frameCount;
			realSeen = now;
		}
		return realDelta;
	}

	public static void MoveUpdate(GameObject target, Hashtable args) {
		Dictionary<string, object> a = Read(args);
		bool local = Flag(a, "islocal");
		Transform tr = target.transform;
		Vector3 cur = GetPos(tr, local);
		Vector3 goal = Goal(a, "position", cur, t => GetPos(t, local));
		SetPos(tr, local, Mix(cur, goal, Smoothing(a)));
	}

	public static void MoveUpdate(GameObject target, Vector3 position, float time) {
		MoveUpdate(target, Hash("position", position, "time", time));
	}

	public static void RotateUpdate(GameObject target, Hashtable args) {
		Dictionary<string, object> a = Read(args);
		bool local = Flag(a, "islocal");
		Transform tr = target.transform;
		Vector3 cur = GetEuler(tr, local);
		Vector3 goal = Goal(a, "rotation", cur, t => GetEuler(t, local));
		float f = Smoothing(a);
		Vector3 d = new Vector3(Mathf.DeltaAngle(cur.x, goal.x), Mathf.DeltaAngle(cur.y, goal.y), Mathf.DeltaAngle(cur.z, goal.z));
		SetEuler(tr, local, cur + d * f);
	}

	/// <summary>Turns the object part of the way toward looking at the point.</summary>
	public static void LookUpdate(GameObject target, Vector3 looktarget, float time) {
		Transform tr = target.transform;
		Vector3 dir = looktarget - tr.position;
		if (dir.sqrMagnitude == 0f) return;
		tr.rotation = Quaternion.Slerp(tr.rotation, Quaternion.LookRotation(dir, Vector3.up), Smoothing(time, false));
	}

	// ---- Camera fade: a full-screen GUITexture whose alpha is tweened

	/// <summary>A plain texture of the colour, for the camera fade.</summary>
	public static Texture2D CameraTexture(Color color) {
		// Real iTween fills the texture's pixels with the colour; this stub draws no pixels and
		// only keeps the colour on the object.
		Swatch s = new Swatch();
		s.color = color;
		s.name = "iTween Camera Texture " + color;
		return s;
	}

	public static GameObject CameraFadeAdd() {
		return CameraFadeAdd(null);
	}

	/// <summary>Makes the fade object once (clear, black unless a texture is given) and returns it.</summary>
	public static GameObject CameraFadeAdd(Texture2D texture) {
		if (cameraFade != null) {
			if (texture != null && cameraFade.guiTexture != null) cameraFade.guiTexture.texture = texture;
			return cameraFade;
		}
		cameraFade = new GameObject("iTween Camera Fade");
		cameraFade.transform.position = new Vector3(0.5f, 0.5f, 1000f);
		GUITexture g = cameraFade.AddComponent<GUITexture>();
		g.texture = texture != null ? texture : CameraTexture(Color.black);
		g.color = new Color(0.5f, 0.5f, 0.5f, 0f);
		return cameraFade;
	}

	public static void CameraFadeSwap(Texture2D texture) {
		if (cameraFade != null && cameraFade.guiTexture != null) cameraFade.guiTexture.texture = texture;
	}

	public static void CameraFadeTo(float amount, float time) {
		CameraFadeTo(Hash("amount", amount, "time", time));
	}

	/// <summary>Tweens the fade's alpha to "amount".</summary>
	public static void CameraFadeTo(Hashtable args) {
		if (cameraFade == null) return;
		Launch(cameraFade, Method.CameraFade, args);
	}

	/// <summary>Sets the fade's alpha to amount now and tweens it to clear.</summary>
	public static void CameraFadeFrom(float amount, float time) {
		if (cameraFade == null || cameraFade.guiTexture == null) return;
		GUITexture g = cameraFade.guiTexture;
		iTween t = Launch(cameraFade, Method.CameraFade, Hash("amount", 0f, "time", time));
		t.c0 = g.color;
		t.c0.a = amount;
		t.c1 = t.c0;
		t.c1.a = 0f;
		t.Fix();
		g.color = t.c0;
	}
}
