// Stand-in for the game engine's runtime (namespace UnityEngine): the scene and its frame loop,
// Time, Screen, Application, Input, PlayerPrefs, Resources and Debug. The engine can't run here;
// this is the plain host that lets the game's scripts run as the engine would run them. Engine is
// the host's side: scene builders by name, frames at a fixed rate (60 a second unless the host sets
// FrameTime), input set from outside.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer, Android }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed; Unity reports the real screen or window size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static int loadedLevel { get { return Engine.SceneIndex(Engine.loadedScene); } }
		public static string loadedLevelName { get { return Engine.loadedScene; } }
		/// <summary>Loads at the end of the frame, keeping only the objects kept across loads.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void LoadLevel(int index) { Engine.pendingScene = Engine.SceneName(index); }
		/// <summary>
		/// The address is only recorded and handed to the host, so nothing opens, unlike Unity,
		/// which opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.OpenedUrls.Add(url); if (Engine.OnUrl != null) Engine.OnUrl(url); }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseHeld, mouseDown, mouseUp;
		internal static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		/// <summary>
		/// An axis that was never set gives 0 here; Unity throws for an axis name that is not set
		/// up in its input manager.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked, so other buttons are always false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && mouseUp; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int i) { return touchList[i]; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Settings live only in memory and only as ints; Unity also stores floats and strings and
		/// writes them to disk.
		/// </summary>
		internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static IEnumerable<KeyValuePair<string, int>> All() { return ints; }
	}

	public static class Resources
	{
		/// <summary>The placeholder folder: a skin is a .skin file of style names, a texture a .png.</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path)
		{
			string file = Path.Combine(Folder, path);
			if (File.Exists(file + ".skin")) return new GUISkin(path, File.ReadAllLines(file + ".skin"));
			if (File.Exists(file + ".png")) return new Texture2D { name = path };
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Print("Error: " + message); }
	}

	public static class Engine
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<string> order = new List<string>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static float fixedAccumulator;
		static bool loading;
		public static string loadedScene = string.Empty;
		public static string pendingScene;
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		/// <summary>The length of a frame: the device's frame rate, kept across runs.</summary>
		public static float FrameTime = 1f / 60f;
		public static Action<string> OnLog, OnLoaded, OnUrl;
		public static readonly List<string> Logs = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();

		internal class Routine { public IEnumerator body; public float waitUntil; public bool done; }

		/// <summary>Registers a scene builder under a name; the order of registration gives the index.</summary>
		public static void Register(string scene, Action build)
		{
			if (!builders.ContainsKey(scene)) order.Add(scene);
			builders[scene] = build;
		}
		internal static int SceneIndex(string name) { return order.IndexOf(name); }
		internal static string SceneName(int i) { return order[i]; }

		/// <summary>Clears the scene, the time, the input and the saved settings: a fresh run.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear(); destroyQueue.Clear(); Logs.Clear(); OpenedUrls.Clear();
			PlayerPrefs.ints.Clear();
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0; fixedAccumulator = 0;
			Input.axes.Clear(); Input.buttonsDown.Clear(); Input.keysDown.Clear(); Input.touchList.Clear();
			Input.mouseHeld = Input.mouseDown = Input.mouseUp = false; Input.acceleration = Vector3.zero;
			platform = RuntimePlatform.WindowsPlayer; pendingScene = null; loadedScene = string.Empty;
			AudioListener.pause = false; GUI.drawn.Clear();
		}

		public static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		/// <summary>Loads a scene now: objects not kept are destroyed, the builder runs, then every new
		/// object is woken (Awake, OnEnable) once all of them exist.</summary>
		public static void Load(string scene)
		{
			pendingScene = null;
			if (!builders.ContainsKey(scene)) { Print("Error: scene '" + scene + "' is not registered"); return; }
			foreach (GameObject go in objects.ToArray()) if (!go.transform.root.gameObject.keep) Kill(go);
			Application.platform = platform;
			loadedScene = scene;
			int first = objects.Count;
			loading = true;
			try { builders[scene](); }
			finally { loading = false; }
			// Scripts get no OnLevelWasLoaded here, which Unity sends after a level load.
			if (OnLoaded != null) OnLoaded(scene);
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				foreach (Component c in go.components.ToArray()) Woken(c);
		}

		internal static void Register(GameObject root)
		{
			List<GameObject> added = new List<GameObject>();
			AddTree(root, added);
			if (loading) return;
			foreach (GameObject go in added) foreach (Component c in go.components.ToArray()) Woken(c);
		}
		static void AddTree(GameObject go, List<GameObject> added)
		{
			if (!go.inScene) { go.inScene = true; objects.Add(go); added.Add(go); }
			foreach (Transform t in go.transform.children) AddTree(t.gameObject, added);
		}

		internal static void Woken(Component c)
		{
			if (loading || c.awoken || c.destroyed || !c.gameObject.activeInHierarchy) return;
			c.awoken = true;
			Send(c, "Awake");
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed) Send(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (!go.inScene) return;
			foreach (Component c in go.components.ToArray()) {
				if (active && !c.awoken) Woken(c);
				else if (c is Behaviour && ((Behaviour)c).enabled && c.awoken) Send(c, active ? "OnEnable" : "OnDisable");
			}
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) ActiveChanged(t.gameObject, active);
		}

		internal static void ScheduleDestroy(Object obj, float delay) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		/// <summary>
		/// No OnDestroy is sent here; Unity calls it on each destroyed script that was awake.
		/// </summary>
		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				if (c is Behaviour && ((Behaviour)c).enabled && c.awoken && c.gameObject.activeInHierarchy) Send(c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour && ((Behaviour)c).enabled && c.awoken && go.activeInHierarchy) Send(c, "OnDisable");
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent != null) go.transform.SetParentRaw(null);
			objects.Remove(go);
		}

		/// <summary>Sends a message by name to one script, if its class (or a base) has the method.</summary>
		public static object Send(Component c, string message, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), message, args.Length);
			if (m == null) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) {
				Print("Exception in " + c.GetType().Name + "." + message + ": " + e.InnerException);
				return null;
			}
		}
		internal static MethodInfo Find(Type t, string message, int argc)
		{
			string key = t.FullName + ":" + message + ":" + argc;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type k = t; k != null && k != typeof(MonoBehaviour) && m == null; k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == message && mi.GetParameters().Length == argc) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && c.awoken && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}
		static void SendAll(string message)
		{
			foreach (MonoBehaviour b in Running())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, message);
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext()) { r.done = true; return; }
			// Only WaitForSeconds delays a routine here. Any other yielded value, including a
			// nested coroutine or WaitForEndOfFrame, resumes it next frame, whereas Unity waits
			// for those.
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			r.waitUntil = w != null ? Time.time + w.seconds : Time.time;
		}

		/// <summary>Runs one frame of FrameTime: Start, fixed steps with physics, Update, coroutines,
		/// LateUpdate, OnGUI, image effects, then destroys and a pending scene load.</summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Running())
				if (!b.started && b.enabled && !b.destroyed) { b.started = true; Send(b, "Start"); }
			float frameDelta = Time.deltaTime;
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f) {
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				SendAll("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			SendAll("Update");
			// Coroutines of a disabled script pause here; Unity keeps running them until the
			// script is destroyed or its object is deactivated.
			foreach (MonoBehaviour b in Running())
				foreach (Routine r in b.routines.ToArray()) {
					if (!r.done && Time.time >= r.waitUntil) Step(r);
					if (r.done) b.routines.Remove(r);
				}
			SendAll("LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once a frame here; Unity calls it several times a frame, once for each
			// GUI event such as layout and repaint.
			foreach (MonoBehaviour b in Running())
				if (b.started && Find(b.GetType(), "OnGUI", 0) != null) { GUI.BeginScript(b); Send(b, "OnGUI"); }
			Camera main = Camera.main;
			if (main != null)
				foreach (Component c in main.gameObject.components.ToArray())
					if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && ((MonoBehaviour)c).started)
						Send(c, "OnRenderImage", new RenderTexture(), new RenderTexture());
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); Kill(d.Key); }
			Input.buttonsDown.Clear(); Input.keysDown.Clear(); Input.touchList.Clear();
			Input.mouseDown = Input.mouseUp = false;
			if (pendingScene != null) Load(pendingScene);
		}

		public static void Run(float seconds)
		{
			int n = Mathf.RoundToInt(seconds / FrameTime);
			for (int i = 0; i < n; i++) Frame();
		}

		/// <summary>The application leaving (true) or coming back to (false) the foreground.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in Running()) Send(b, "OnApplicationPause", paused);
		}

		public static void Print(string line) { Logs.Add(line); if (OnLog != null) OnLog(line); }

		// Input, as the host sets it for the next frame.
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void PressButton(string name) { Input.buttonsDown.Add(name); }
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
		public static void MouseMove(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void MouseDown(float x, float y) { MouseMove(x, y); Input.mouseHeld = true; Input.mouseDown = true; }
		public static void MouseUp(float x, float y) { MouseMove(x, y); Input.mouseHeld = false; Input.mouseUp = true; }
		public static void AddTouch(int finger, TouchPhase phase, float x, float y)
		{
			Input.touchList.Add(new Touch { fingerId = finger, phase = phase, position = new Vector2(x, y) });
		}
		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }
	}
}
