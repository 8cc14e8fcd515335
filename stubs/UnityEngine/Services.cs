// Stand-in for the Unity engine's input, settings and services: touches and tilt as the start gives
// them, PlayerPrefs kept in a file, level loading through the player loop, and a sign-in service
// that answers signed in. Every service call is logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
	}

	public static class Input
	{
		static List<Touch> next = new List<Touch>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// An axis never set gives 0 here; Unity throws for an axis name not set up in its input
		/// settings.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.ContainsKey(axisName) ? axes[axisName] : 0; }

		/// <summary>A touch for the next frame only.</summary>
		public static void AddTouch(Vector2 position, TouchPhase phase, Vector2 deltaPosition)
		{
			Touch t = new Touch();
			t.position = position;
			t.phase = phase;
			t.deltaPosition = deltaPosition;
			t.deltaTime = Time.frameTime;
			next.Add(t);
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Clear()
		{
			next.Clear();
			axes.Clear();
			touches = new Touch[0];
			acceleration = Vector3.zero;
		}

		internal static void BeginFrame()
		{
			touches = next.ToArray();
			next.Clear();
		}

		internal static void EndFrame() { touches = new Touch[0]; }
	}

	public static class Time
	{
		/// <summary>Real seconds in one frame of the player loop.</summary>
		public const float frameTime = 1f / 30f;

		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes here; Unity reports the actual screen.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string file;

		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Values reach the file only through Save after Load has named it; Unity also writes them
		/// when the application quits.
		/// </summary>
		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + ((IFormattable)pair.Value).ToString(null, CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			PlayerLoop.Log("LoadLevel " + name);
			PlayerLoop.levelToLoad = name;
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
			return new AsyncOperation();
		}

		/// <summary>
		/// Only logged here; Unity opens the address with the system's handler.
		/// </summary>
		public static void OpenURL(string url) { PlayerLoop.Log("OpenURL " + url); }
	}

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public static class QualitySettings
	{
		internal static int level = 3;
		public static AnisotropicFiltering anisotropicFiltering;
		public static int antiAliasing;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Math.Max(0, Math.Min(5, index)); }
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static Material skybox;
		public static Color ambientLight;
	}

	public static class Resources
	{
		/// <summary>
		/// Nothing is unloaded here; Unity frees assets no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.Log("Debug.Log " + message); }
	}

	/// <summary>The sign-in service: always signed in, every report answered with success.</summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			PlayerLoop.Log("Social.ReportScore " + score + " " + board);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			PlayerLoop.Log("Social.ReportProgress " + achievementID + " " + progress);
			callback(true);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			PlayerLoop.Log("Social.LoadAchievements");
			callback(new IAchievement[0]);
		}

		public static void ShowLeaderboardUI() { PlayerLoop.Log("Social.ShowLeaderboardUI"); }
		public static void ShowAchievementsUI() { PlayerLoop.Log("Social.ShowAchievementsUI"); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement { }

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			PlayerLoop.Log("Social.localUser.Authenticate: signed in");
			callback(true);
		}
	}
}
