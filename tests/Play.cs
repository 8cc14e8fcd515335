using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the game through the start and plays it with the start's own commands.</summary>
static class Play
{
	public static string NewPrefs() { return Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName()); }

	/// <summary>A fresh launch, as after installing: statics as a new process has them.</summary>
	public static void Launch(string prefsFile = null)
	{
		SetStatic(typeof(EldazaGUI), "ResetTimerSteering", 0f);
		SetStatic(typeof(EldazaGUI), "SteeringLock", false);
		SetStatic(typeof(HowToPlayGui), "ResetTimerSteering", 0f);
		SetStatic(typeof(HowToPlayGui), "SteeringLock", false);
		Program.Start(prefsFile ?? NewPrefs());
	}

	/// <summary>A first launch, then straight to the given scene, with these saved values first.</summary>
	public static void At(string scene, params (string key, float value)[] saved)
	{
		Launch();
		Do("frame");
		foreach (var (key, value) in saved)
			if (key.EndsWith("YT") || key.EndsWith("ST") || value != (int)value) PlayerPrefs.SetFloat(key, value);
			else PlayerPrefs.SetInt(key, (int)value);
		Do("load " + scene, "frame", "frame");
	}

	public static string Do(params string[] commands)
	{
		string output = "";
		foreach (string c in commands) output += Program.Command(c);
		return output;
	}

	public static T Script<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }

	public static object Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}

	static void SetStatic(System.Type type, string name, object value)
	{
		type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
	}

	public static List<string> Log { get { return PlayerLoop.Lines; } }

	/// <summary>The texts of the controls the last frame drew.</summary>
	public static List<string> Shown()
	{
		List<string> texts = new List<string>();
		foreach (GUI.Control c in GUI.Drawn) texts.Add(c.text);
		return texts;
	}
}
