// Stand-in for the Unity engine, not a rebuild of it: the frame loop, time, input, saved preferences
// and scene loading, run by a host program that calls Engine.Frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The engine's player loop; the host calls Frame once for each frame of 0.02 s.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(GameObject obj, double at)> doomed = new List<(GameObject, double)>();
		static readonly Dictionary<(Type, string), (MethodInfo method, bool takesArgument)> messages = new Dictionary<(Type, string), (MethodInfo, bool)>();
		internal static int building;
		internal static int nextLevel = -1;

		/// <summary>Every object of the loaded scene, active or not.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		public static void Frame()
		{
			Time.frameCount++;
			Time.now += Time.deltaTime;
			MonoBehaviour[] scripts = Scripts();
			foreach (MonoBehaviour script in scripts)
				if (!script.started && Runs(script))
				{
					script.started = true;
					Send(script, "Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (script.started && Runs(script))
					Send(script, "Update");
			// Coroutines here stop only when their object is destroyed; Unity also stops them when
			// the object is deactivated.
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.owner.gameObject.destroyed)
					coroutine.done = true;
				else if (coroutine.Ready())
					coroutine.Advance();
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour script in Scripts())
				if (script.started && Runs(script))
					Send(script, "LateUpdate");
			Physics.Step();
			foreach ((GameObject obj, double at) in doomed.ToArray())
				if (at <= Time.now + 1e-6)
					Remove(obj);
			doomed.RemoveAll(d => d.obj.destroyed);
			if (nextLevel >= 0)
				Load();
		}

		internal static IEnumerable<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();

		static MonoBehaviour[] Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

		static bool Runs(MonoBehaviour script) => script.awoken && script.enabled && !script.gameObject.destroyed && script.gameObject.activeInHierarchy;

		/// <summary>Calls a message by name, public or private; a script's exception is printed and the frame goes on.</summary>
		internal static void Send(Component target, string message, object argument = null)
		{
			Type type = target.GetType();
			if (!messages.TryGetValue((type, message), out var found))
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[(type, message)] = found = (method, method?.GetParameters().Length > 0);
			}
			if (found.method == null)
				return;
			try
			{
				found.method.Invoke(target, found.takesArgument ? new[] { argument } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		/// <summary>Awake for the scripts of an object that is active in the hierarchy and its children, once each.</summary>
		internal static void Wake(GameObject obj)
		{
			if (building > 0 || obj.destroyed || !obj.activeInHierarchy)
				return;
			foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToArray())
				if (!script.awoken)
				{
					script.awoken = true;
					Send(script, "Awake");
				}
			foreach (Transform child in obj.transform.children.ToArray())
				Wake(child.gameObject);
		}

		internal static void Destroy(GameObject obj, float delay) => doomed.Add((obj, Time.now + delay));

		static void Remove(GameObject obj)
		{
			obj.destroyed = true;
			objects.Remove(obj);
			obj.transform.parent = null;
			foreach (Transform child in obj.transform.children.ToArray())
				Remove(child.gameObject);
		}

		static void Load()
		{
			foreach (GameObject obj in objects)
				obj.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			doomed.Clear();
			Application.loadedLevel = nextLevel;
			nextLevel = -1;
			building++;
			SceneManager.scenes[Application.loadedLevel].build();
			building--;
			foreach (GameObject obj in objects.ToArray())
				if (obj.transform.parent == null)
					Wake(obj);
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1f;
		public static int frameCount;

		/// <summary>
		/// Fixed at 0.02 s times timeScale, whereas Unity's deltaTime follows the real length of
		/// each frame.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;

		public static float time => (float)now;
	}

	/// <summary>Buttons and axes over a state that the host sets; a press or release counts in the next frame.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<string, (bool held, int down, int up)> buttons = new Dictionary<string, (bool, int, int)>();

		public static void SetButton(string name, bool held)
		{
			buttons.TryGetValue(name, out var button);
			buttons[name] = held ? (true, Time.frameCount + 1, button.up) : (false, button.down, Time.frameCount + 1);
		}

		public static void SetAxis(string name, float value) => axes[name] = value;

		public static void Clear()
		{
			axes.Clear();
			buttons.Clear();
		}

		/// <summary>
		/// An unknown button gives false here, while Unity throws an ArgumentException for a button
		/// that is not set up in the Input Manager.
		/// </summary>
		public static bool GetButton(string name) => buttons.TryGetValue(name, out var button) && button.held;

		public static bool GetButtonDown(string name) => buttons.TryGetValue(name, out var button) && button.down == Time.frameCount;

		public static bool GetButtonUp(string name) => buttons.TryGetValue(name, out var button) && button.up == Time.frameCount;

		/// <summary>
		/// An unknown axis gives 0 here, while Unity throws an ArgumentException for an axis that
		/// is not set up.
		/// </summary>
		public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;
	}

	/// <summary>Kept in the file that PLAYERPREFS_FILE names, by default PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values()
		{
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
			if (file != path)
			{
				path = file;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string[] entry in File.ReadAllLines(file).Select(line => line.Split('\t')))
						values[entry[0]] = entry[1] == "int" ? (object)int.Parse(entry[2]) : float.Parse(entry[2], CultureInfo.InvariantCulture);
			}
			return values;
		}

		static void Set(string key, object value)
		{
			if (Values().TryGetValue(key, out object old) && old.Equals(value))
				return;
			values[key] = value;
			// Every change is written to the file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or the application quits.
			Write();
		}

		static void Write() => File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "float") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));

		public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out object value) && value is int number ? number : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0f) => Values().TryGetValue(key, out object value) && value is float number ? number : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);

		public static void SetFloat(string key, float value) => Set(key, value);

		public static bool HasKey(string key) => Values().ContainsKey(key);

		public static void DeleteAll()
		{
			Values().Clear();
			Write();
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>Raised by Quit; the host ends on it.</summary>
		public static event Action quitting;

		public static string loadedLevelName => SceneManager.scenes[loadedLevel].name;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.nextLevel = index;

		public static void LoadLevel(string name) => LoadLevel(SceneManager.scenes.FindIndex(s => s.name == name));

		public static void Quit() => quitting?.Invoke();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

		public static int sceneCountInBuildSettings => scenes.Count;

		/// <summary>The host lists its scenes in build order, each a function that builds it.</summary>
		public static void AddScene(string name, Action build) => scenes.Add((name, build));
	}
}
