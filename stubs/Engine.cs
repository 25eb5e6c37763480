// Stand-in for the Unity engine's player loop and static services (Application, Time, Input, Screen,
// Resources, PlayerPrefs, Debug). Engine is the host's side: it registers scenes, presses the mouse,
// runs frames and shows what was drawn; it is not part of the engine's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		sealed class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }
		sealed class Routine { public MonoBehaviour owner; public IEnumerator steps; public double due; public long frame; }

		internal static readonly List<GameObject> world = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		internal static double clock;
		internal static int pendingLevel = -1;
		static bool building;
		static long frame;

		/// <summary>The texts of GUI.Label in the last frame.</summary>
		public static readonly List<string> Labels = new List<string>();

		public static IList<GameObject> Objects { get { return world.ToArray(); } }
		public static IDictionary<string, object> Prefs { get { return prefs; } }

		/// <summary>Empties the world, the build, the saved prefs and the clock.</summary>
		public static void Reset()
		{
			foreach (GameObject go in world.ToArray()) Remove(go);
			scenes.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); resources.Clear(); prefs.Clear(); Labels.Clear();
			clock = 0; frame = 0; pendingLevel = -1;
			Time.timeScale = 1; Time.deltaTime = 0;
			Input.position = Vector3.zero; Input.pressed = false;
			Application.loadedLevel = -1; Application.loadedLevelName = "";
			GUI.matrix = Matrix4x4.identity;
		}

		/// <summary>Adds a scene to the build; build creates its objects and sets their fields.</summary>
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		internal static int SceneIndex(string name)
		{
			return scenes.FindIndex(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
		}

		internal static int SceneCount { get { return scenes.Count; } }

		/// <summary>Takes the object out of the world, as an asset to copy; under a name, Resources.Load finds it.</summary>
		public static GameObject Asset(GameObject go, string resourceName = null)
		{
			world.RemoveAll(other => other.transform.root == go.transform);
			if (resourceName != null) resources[resourceName] = go;
			return go;
		}

		/// <summary>A press of the mouse at pixel x, y, seen by the next frame.</summary>
		public static void Press(float x, float y)
		{
			Input.position = new Vector3(x, y, 0);
			Input.pressed = true;
		}

		public static void Frame(float seconds)
		{
			if (pendingLevel >= 0) Load();
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Scripts()) if (!b.started && Running(b)) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in Scripts()) if (b.started && Running(b)) Call(b, "Update", null);
			foreach (Invocation i in invokes.ToArray())
			{
				if (!Alive(i.owner)) invokes.Remove(i);
				else if (clock >= i.due)
				{
					if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
					Call(i.owner, i.method, null);
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				if (!Alive(r.owner)) routines.Remove(r);
				else if (r.due == double.MinValue ? r.frame < frame : clock >= r.due) Step(r);
			}
			Labels.Clear();
			foreach (MonoBehaviour b in Scripts()) if (b.started && Running(b)) Call(b, "OnGUI", null);
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
				if (clock >= d.Value) { doomed.Remove(d); Remove(d.Key); }
			Input.pressed = false;
		}

		static void Load()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in world.ToArray()) if (!go.transform.root.gameObject.kept) Remove(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject go in world.ToArray()) if (go.transform.parent == null) Activate(go, true);
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in world.ToArray())
				foreach (Component c in go.components) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }
		static bool Running(MonoBehaviour b) { return Alive(b) && b.awakened && b.enabled; }

		/// <summary>Awake, then OnEnable, for the scripts of an object that has become active, and its children.</summary>
		internal static void Activate(GameObject go, bool onlyNew = false)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || (onlyNew && b.awakened) || !go.activeInHierarchy) continue;
				if (!b.awakened) { b.awakened = true; Call(b, "Awake", null); }
				if (b.enabled && go.activeInHierarchy) Call(b, "OnEnable", null);
			}
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject, onlyNew);
		}

		internal static void Destroy(Object obj, float seconds)
		{
			if (obj != null) doomed.Add(new KeyValuePair<Object, double>(obj, clock + seconds));
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			go.transform.parent = null;
			world.Remove(go);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			if (Method(owner.GetType(), method, false) == null)
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
			else invokes.Add(new Invocation { owner = owner, method = method, due = clock + time, rate = rate });
		}

		internal static void AddCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			if (Alive(owner)) Step(new Routine { owner = owner, steps = steps });
		}

		/// <summary>Runs the routine to its next yield: null waits a frame, WaitForSeconds scaled seconds.</summary>
		static void Step(Routine r)
		{
			bool more;
			try { more = r.steps.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.due = wait == null ? double.MinValue : clock + wait.seconds;
			r.frame = frame;
			if (!routines.Contains(r)) routines.Add(r);
		}

		static MethodInfo Method(Type type, string name, bool withArgument)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= (withArgument ? 1 : 0)) return m;
			return null;
		}

		/// <summary>Calls the script's method of that name, if it has one; an exception is logged, as the engine does.</summary>
		internal static bool Call(MonoBehaviour b, string name, object argument)
		{
			return Invoke(b, name, argument, out object result);
		}

		internal static object Run(MonoBehaviour b, string name)
		{
			Invoke(b, name, null, out object result);
			return result;
		}

		static bool Invoke(MonoBehaviour b, string name, object argument, out object result)
		{
			result = null;
			MethodInfo m = Method(b.GetType(), name, argument != null);
			if (m == null) return false;
			ParameterInfo[] parameters = m.GetParameters();
			object[] args = parameters.Length == 0 ? null
				: new[] { argument is IConvertible ? Convert.ChangeType(argument, parameters[0].ParameterType) : argument };
			try { result = m.Invoke(b, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		static void LogException(Exception e)
		{
			string trace = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + trace);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Takes effect at the start of the next frame; the last call in a frame wins.</summary>
		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else Engine.pendingLevel = index;
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.SceneCount) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else Engine.pendingLevel = index;
		}

		public static float GetStreamProgressForLevel(string name) { return Engine.SceneIndex(name) < 0 ? 0 : 1; }

		/// <summary>
		/// Only logs the address here; Unity opens it in the browser or the system's handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static Vector3 position;
		internal static bool pressed;

		public static Vector3 mousePosition { get { return position; } }
		/// <summary>
		/// Only the left button, 0, can be pressed here, and only for the one frame after
		/// Engine.Press; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 x 720 here, whereas Unity reports the real window size. GUIUtils.FindAndFit
		/// therefore always scales 800 x 480 insets by 1.6 and 1.5.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Resources
	{
		/// <summary>
		/// Finds only objects named through Engine.Asset and returns the stored object itself,
		/// where Unity loads from the project's Resources folders.
		/// </summary>
		public static Object Load(string path)
		{
			Object found;
			return Engine.resources.TryGetValue(path, out found) ? found : null;
		}
	}

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Engine.prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return Engine.prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
		public static void SetString(string key, string value) { Engine.prefs[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Writes exactly as Log does; Unity marks it as an error in the console.
		/// </summary>
		public static void LogError(object message) { Console.WriteLine(message); }
	}
}
