// A stand-in for the Unity engine: the frame loop, scenes, time, input, saved preferences and
// resources. The example registers the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameStep = 1f / 30f;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		public static bool quit;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Start before a behaviour's first Update, then Update, then OnGUI by the depth last set,
		// lowest first; a level asked for loads at the end of the frame.
		public static void RunFrame()
		{
			Time.Advance(frameStep);
			GUI.BeginFrame();
			MonoBehaviour[] behaviours = GameObject.live.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.destroyed || behaviour.started) continue;
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.destroyed) Send(behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours.OrderBy(b => b.guiDepth).ToArray())
			{
				if (behaviour.destroyed) continue;
				GUI.BeginCall(behaviour);
				// OnGUI is called once per behaviour each frame; Unity calls it once for each GUI
				// event, layout and repaint among them.
				Send(behaviour, "OnGUI");
			}
			if (pendingLevel != null) LoadPendingLevel();
		}

		static void LoadPendingLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			Console.WriteLine("[scene] " + name);
			foreach (GameObject gameObject in GameObject.live.ToArray())
			{
				if (gameObject.Root().kept) continue;
				gameObject.Destroy();
				GameObject.live.Remove(gameObject);
			}
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0f;
			scenes[name]();
		}

		// Ends every object, kept ones too, and starts the clock again: a new launch of the game.
		public static void Reset()
		{
			foreach (GameObject gameObject in GameObject.live) gameObject.Destroy();
			GameObject.live.Clear();
			pendingLevel = null;
			quit = false;
			Application.loadedLevelName = "";
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
		}

		internal static void Send(Component component, string message)
		{
			string key = component.GetType().FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = component.GetType(); method == null && type != null; type = type.BaseType)
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			// An exception from a message leaves the frame unfinished and reaches the caller;
			// Unity logs it and goes on with the other behaviours.
			if (method != null) method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Console.WriteLine("[quit]"); Engine.quit = true; }
		/// <summary>
		/// Only prints the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }

		internal static void Advance(float step)
		{
			// Real time steps by the fixed frame time here, not by the clock as in Unity.
			realtimeSinceStartup += step;
			deltaTime = step * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static bool showCursor = true;
	}

	public static class QualitySettings
	{
		public static int level { get; private set; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	// The example sets these each frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown, fireButton, escapeDown;
		public static float mouseX, mouseY;
		public static Touch[] touches = new Touch[0];

		/// <summary>
		/// Only Escape, Fire1, the left button and the two mouse axes answer here; any other name
		/// gives false or 0, while Unity reads the real devices.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeDown; }
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && fireButton; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0f; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	// Kept in a plain file of key=value lines, written at each change.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, int> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int split = line.LastIndexOf('=');
					if (split > 0) values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
				}
			return values;
		}
	}

	// Assets stand at Resources/<path>.<ext> beside the program.
	public static class Resources
	{
		public static Object Load(string path)
		{
			// As in the engine: no asset loads while a component is being constructed.
			if (GameObject.constructing != null) throw new InvalidOperationException("Load is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.");
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			// A found image gives a blank 1 by 1 texture carrying only its name, where Unity loads
			// the file's pixels.
			if (File.Exists(file + ".png")) return new Texture2D(1, 1) { name = name };
			if (File.Exists(file + ".wav")) return new AudioClip { name = name };
			if (File.Exists(file + ".ttf")) return new Font { name = name };
			if (File.Exists(file + ".prefab")) return new GameObject(name, false);
			return null;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}
}
