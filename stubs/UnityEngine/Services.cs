// Plain stand-in for the Unity engine API: input, screen, time, saved preferences, resources,
// the application, the log and GUI labels.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>Reads the state that the host feeds in; the first touch also acts as the mouse.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.MousePosition; } }

		public static int touchCount { get { return Engine.Touch.HasValue ? 1 : 0; } }

		public static Touch GetTouch(int index) { return Engine.Touch.Value; }

		public static bool GetKeyDown(KeyCode key) { return Engine.Key == key; }

		public static bool GetMouseButton(int button) { return Engine.MouseHeld; }

		public static bool GetMouseButtonDown(int button) { return Engine.MouseHeld && !Engine.mouseWasHeld; }

		public static bool GetMouseButtonUp(int button) { return !Engine.MouseHeld && Engine.mouseWasHeld; }
	}

	public static class Screen
	{
		public static int width { get { return Engine.ScreenWidth; } }

		public static int height { get { return Engine.ScreenHeight; } }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.DeltaTime; } }

		public static float timeScale = 1f;

		public static float time { get { return (float)Engine.time; } }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/NAME.xml beside the program; null when there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.Platform; } }

		public static bool isEditor { get { return Engine.IsEditor; } }

		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Report("log " + message); }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Report("gui " + text); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
