// Stand-in of Unity's engine: time, application, settings, input, logging and attributes (see shared/standin.md).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// The frame's seconds × timeScale.
		/// </summary>
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Application {
		public static int targetFrameRate;
		public static int loadedLevel;
		public static string loadedLevelName;
		internal static object pendingLevel;
		/// <summary>
		/// At the end of the frame every object of the scene is destroyed and loadedLevel set.
		/// </summary>
		public static void LoadLevel(int index) { pendingLevel = index; }
		public static void LoadLevel(string name) { pendingLevel = name; }
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string,object> values = new Dictionary<string,object>();
		public static int GetInt(string key) { return GetInt(key,0); }
		public static int GetInt(string key, int defaultValue) {
			object v;
			return values.TryGetValue(key,out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key,0); }
		public static float GetFloat(string key, float defaultValue) {
			object v;
			return values.TryGetValue(key,out v) && v is float ? (float)v : defaultValue;
		}
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources {
		/// <summary>
		/// Nothing is held here to free.
		/// </summary>
		public static void UnloadUnusedAssets() {
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		internal static void LogError(object message) { Console.WriteLine("error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min,max); }
	}

	/// <summary>
	/// A device's readings, set by the host's part; buttonsDown holds for one frame.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static readonly List<string> buttonsDown = new List<string>();
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 640;
	}

	public static class QualitySettings {
		static int level;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class Shader {
		public static int globalMaximumLOD;
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}
	public sealed class ExecuteInEditMode : Attribute {
	}
	[AttributeUsage(AttributeTargets.Class,AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public RequireComponent(Type type) {
		}
	}
}
