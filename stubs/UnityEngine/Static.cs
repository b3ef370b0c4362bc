// Stand-in for the Unity engine's static services: Time, Input, Application, PlayerPrefs, Screen,
// SystemInfo, Resources, Debug and the render settings. Time and input advance only with Host.Frame;
// nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public static class Time {
		static float scale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get; private set; }
		public static int frameCount { get; private set; }

		public static float timeScale {
			get { return scale; }
			set { scale = value; }
		}

		internal static void Advance(float real) {
			frameCount++;
			deltaTime = real * scale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			// realtimeSinceStartup grows only by what the host passes for each frame, unlike
			// Unity, where it follows the wall clock whether frames run or not.
			realtimeSinceStartup += real;
		}

		internal static void LevelLoaded() {
			timeSinceLevelLoad = 0f;
		}

		internal static void Reset() {
			scale = 1f;
			time = deltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0f;
			frameCount = 0;
		}
	}

	public enum KeyCode {
		None = 0,
		Delete = 127,
		Space = 32,
		Slash = 47,
		LeftBracket = 91,
		RightBracket = 93,
		A = 97,
		B = 98,
		D = 100,
		K = 107,
		O = 111,
		Q = 113,
		KeypadPlus = 270,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		LeftShift = 304,
		LeftControl = 306,
		LeftAlt = 308,
		Escape = 27
	}

	public enum TouchPhase {
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Input as the host sets it before a frame; Down and Up hold for the frame of the change.</summary>
	public static class Input {
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		static readonly bool[] mouse = new bool[3], mouseNow = new bool[3], mouseBefore = new bool[3];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Vector3 mousePos;
		static Touch[] touchList = new Touch[0];
		static Vector3 accel = new Vector3(0f, 0f, -1f);

		/// <summary>The host presses (true) or releases (false) a key.</summary>
		public static void SetKey(KeyCode key, bool down) {
			if (down) keys.Add(key);
			else keys.Remove(key);
		}

		/// <summary>The host presses or releases a mouse button, optionally moving the pointer.</summary>
		public static void SetMouseButton(int button, bool down) {
			mouse[button] = down;
		}

		public static void SetMousePosition(Vector3 position) {
			mousePos = position;
		}

		public static void SetTouches(params Touch[] touches) {
			touchList = touches;
		}

		public static void SetAcceleration(Vector3 value) {
			accel = value;
		}

		/// <summary>Overrides an axis; without it "Horizontal" follows the arrow keys.</summary>
		public static void SetAxis(string axis, float value) {
			axes[axis] = value;
		}

		internal static void NextFrame() {
			keysBefore.Clear();
			keysBefore.UnionWith(keysNow);
			keysNow.Clear();
			keysNow.UnionWith(keys);
			for (int i = 0; i < 3; i++) {
				mouseBefore[i] = mouseNow[i];
				mouseNow[i] = mouse[i];
			}
		}

		internal static void Reset() {
			keys.Clear();
			keysNow.Clear();
			keysBefore.Clear();
			axes.Clear();
			for (int i = 0; i < 3; i++) mouse[i] = mouseNow[i] = mouseBefore[i] = false;
			mousePos = Vector3.zero;
			touchList = new Touch[0];
			accel = new Vector3(0f, 0f, -1f);
		}

		public static Vector3 acceleration { get { return accel; } }
		public static Vector3 mousePosition { get { return mousePos; } }
		public static Touch[] touches { get { return touchList; } }

		public static bool GetKeyDown(KeyCode key) {
			return keysNow.Contains(key) && !keysBefore.Contains(key);
		}

		public static bool GetMouseButton(int button) {
			return mouseNow[button];
		}

		public static bool GetMouseButtonDown(int button) {
			return mouseNow[button] && !mouseBefore[button];
		}

		public static bool GetMouseButtonUp(int button) {
			return !mouseNow[button] && mouseBefore[button];
		}

		public static float GetAxis(string axisName) {
			float v;
			if (axes.TryGetValue(axisName, out v)) return v;
			// Unlike Unity, whose keyboard axes ease toward their target, this jumps straight to
			// 1, 0 or -1 from the keys held this frame; holding right and left together gives 1 -
			// 1 = 0.
			if (axisName == "Horizontal") return (Held(KeyCode.RightArrow, KeyCode.D) ? 1f : 0f) - (Held(KeyCode.LeftArrow, KeyCode.A) ? 1f : 0f);
			return 0f;
		}

		static bool Held(KeyCode a, KeyCode b) {
			return keysNow.Contains(a) || keysNow.Contains(b);
		}

		// Unity's default buttons: Jump is space; Fire1, Fire2 and Fire3 are left control, alt and
		// shift or the mouse buttons 0, 1 and 2.
		static bool Button(string name, HashSet<KeyCode> set, bool[] mouseSet) {
			switch (name) {
				case "Jump": return set.Contains(KeyCode.Space);
				case "Fire1": return set.Contains(KeyCode.LeftControl) || mouseSet[0];
				case "Fire2": return set.Contains(KeyCode.LeftAlt) || mouseSet[1];
				case "Fire3": return set.Contains(KeyCode.LeftShift) || mouseSet[2];
			}
			// An unknown button name gives false here, where Unity throws an ArgumentException for
			// a button its input manager does not define.
			return false;
		}

		public static bool GetButton(string buttonName) {
			return Button(buttonName, keysNow, mouseNow);
		}

		public static bool GetButtonDown(string buttonName) {
			return Button(buttonName, keysNow, mouseNow) && !Button(buttonName, keysBefore, mouseBefore);
		}

		public static bool GetButtonUp(string buttonName) {
			return !Button(buttonName, keysNow, mouseNow) && Button(buttonName, keysBefore, mouseBefore);
		}
	}

	public enum RuntimePlatform {
		OSXPlayer = 1,
		WindowsPlayer = 2,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum SystemLanguage {
		Arabic = 1,
		Chinese = 6,
		English = 10,
		French = 14,
		Italian = 21,
		Japanese = 22,
		Korean = 23,
		Portuguese = 28,
		Russian = 30,
		Spanish = 34,
		Turkish = 37,
		Unknown = 42
	}

	public sealed class AsyncOperation : YieldInstruction {
		internal int level;
		internal string levelName;
		bool allow = true;

		public bool isDone { get; internal set; }

		public float progress { get; internal set; }

		public bool allowSceneActivation {
			get { return allow; }
			set { allow = value; }
		}
	}

	public static class Application {
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static RuntimePlatform? platformSet;

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; } = "";
		public static int targetFrameRate { get; set; }

		/// <summary>The host may pretend to be another platform; by default it is this machine's.</summary>
		public static RuntimePlatform platform {
			get {
				if (platformSet.HasValue) return platformSet.Value;
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
			set { platformSet = value; }
		}

		/// <summary>The machine's language, from its culture (LANG/LC_ALL on Linux).</summary>
		public static SystemLanguage systemLanguage {
			get {
				string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				if (code == "iv" || code == "") {
					string lang = Environment.GetEnvironmentVariable("LC_ALL");
					if (string.IsNullOrEmpty(lang)) lang = Environment.GetEnvironmentVariable("LANG");
					code = string.IsNullOrEmpty(lang) || lang.Length < 2 ? "en" : lang.Substring(0, 2).ToLowerInvariant();
				}
				switch (code) {
					case "ar": return SystemLanguage.Arabic;
					case "zh": return SystemLanguage.Chinese;
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "it": return SystemLanguage.Italian;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "pt": return SystemLanguage.Portuguese;
					case "ru": return SystemLanguage.Russian;
					case "es": return SystemLanguage.Spanish;
					case "tr": return SystemLanguage.Turkish;
				}
				return SystemLanguage.Unknown;
			}
		}

		/// <summary>Set when the game asked to quit.</summary>
		public static bool quitRequested { get; private set; }

		public static void LoadLevel(int index) {
			loads.Add(new AsyncOperation { level = index, levelName = NameOf(index) });
		}

		public static void LoadLevel(string name) {
			loads.Add(new AsyncOperation { level = IndexOf(name), levelName = name });
		}

		public static AsyncOperation LoadLevelAsync(int index) {
			AsyncOperation op = new AsyncOperation { level = index, levelName = NameOf(index) };
			loads.Add(op);
			return op;
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation { level = IndexOf(name), levelName = name };
			loads.Add(op);
			return op;
		}

		static string NameOf(int index) {
			return index >= 0 && index < Host.buildOrder.Count ? Host.buildOrder[index] : index.ToString();
		}

		static int IndexOf(string name) {
			return Host.buildOrder.IndexOf(name);
		}

		public static void OpenURL(string url) {
			// This only prints the address; Unity would hand it to the system to open.
			Console.WriteLine("[Application.OpenURL] " + url);
		}

		public static void Quit() {
			// This only sets the flag and prints; unlike in Unity the process keeps running, and
			// the host reads quitRequested to stop.
			quitRequested = true;
			Console.WriteLine("[Application.Quit]");
		}

		internal static void EndOfFrame() {
			if (loads.Count == 0) return;
			AsyncOperation op = loads[0];
			if (!op.allowSceneActivation) {
				op.progress = 0.9f;
				return;
			}
			loads.Clear();
			loadedLevel = op.level;
			loadedLevelName = op.levelName;
			Time.LevelLoaded();
			Host.ClearScene(op.level, op.levelName);
			op.progress = 1f;
			op.isDone = true;
		}

		internal static void Reset() {
			loads.Clear();
			loadedLevel = 0;
			loadedLevelName = "";
			platformSet = null;
			quitRequested = false;
		}
	}

	/// <summary>Settings kept in memory and written through to the file the host names.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		/// <summary>Names the file that keeps the settings between runs and loads what it holds.</summary>
		public static void UseFile(string file) {
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else if (parts[1] == "float") values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		internal static void Reset() {
			path = null;
			values.Clear();
		}

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		/// <summary>Whether the key is set (for the host; the scripts read with defaults).</summary>
		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			// Every set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until Save or quit.
			Save();
		}

		public static void SetFloat(string key, float value) {
			values[key] = value;
			Save();
		}

		public static void DeleteAll() {
			values.Clear();
			Save();
		}

		public static void Save() {
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values) {
				string type = kv.Value is int ? "int" : "float";
				lines.Add(kv.Key + "\t" + type + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(path, lines);
		}
	}

	public static class Screen {
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; }

		/// <summary>
		/// This only records the size: the fullscreen flag is ignored and no display changes as it
		/// would in Unity.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	/// <summary>The machine's figures where .NET has them; there is no GPU.</summary>
	public static class SystemInfo {
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		/// <summary>
		/// All three graphics figures are fixed at 0, where Unity reports the device's GPU.
		/// </summary>
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return 0; } }
		public static int graphicsShaderLevel { get { return 0; } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>Gives a blank placeholder of the asked type named after the path: no art is here.</summary>
	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			// A fresh object is built even for a path with no asset, where Unity returns null; the
			// type needs a parameterless constructor, which may be non-public.
			Object o = (Object)Activator.CreateInstance(systemTypeInstance, true);
			o.name = path;
			return o;
		}

		public static AsyncOperation UnloadUnusedAssets() {
			// The operation is finished on return, and nothing is unloaded.
			return new AsyncOperation { isDone = true, progress = 1f };
		}
	}

	public static class RenderSettings {
		public static Color ambientLight { get; set; }
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
	}

	public static class QualitySettings {
		internal static int level;

		public static void SetQualityLevel(int index) {
			level = index;
		}
	}

	public static class GL {
		public static bool wireframe { get; set; }
	}

	public static class Graphics {
		/// <summary>
		/// The body is empty, so nothing is written into dest, unlike Unity, which renders source
		/// through the material into it.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest, Material mat) {
		}
	}

	public enum FullScreenMovieControlMode {
		Full = 0,
		Minimal = 1,
		CancelOnInput = 2,
		Hidden = 3
	}

	public enum FullScreenMovieScalingMode {
		None = 0,
		AspectFit = 1,
		AspectFill = 2,
		Fill = 3
	}

	/// <summary>No video is played: the movie returns at once.</summary>
	public static class Handheld {
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) {
			Console.WriteLine("[Handheld.PlayFullScreenMovie] " + path);
			return true;
		}
	}
}
