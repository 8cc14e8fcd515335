// Stand-in for the Unity engine's player loop: runs the scripts' messages frame by frame, loads
// levels through the start's scene table, and keeps the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static string levelToLoad;

		/// <summary>Builds the named scene's objects; false when the scene table has no such scene.</summary>
		public static Func<string, bool> BuildScene;

		/// <summary>Every log line since the last Reset.</summary>
		public static List<string> Lines = new List<string>();

		public static int frameCount;

		public static void Log(string line)
		{
			Lines.Add(line);
			Console.WriteLine("> " + line);
		}

		/// <summary>A fresh start: no objects, time at zero, PlayerPrefs read from the given file.</summary>
		public static void Reset(string prefsFile)
		{
			objects.Clear();
			destroyQueue.Clear();
			levelToLoad = null;
			Lines.Clear();
			frameCount = 0;
			Time.time = 0;
			Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Input.Clear();
			PlayerPrefs.Load(prefsFile);
			QualitySettings.level = 3;
			Application.loadedLevelName = "";
		}

		public static IEnumerable<GameObject> Objects
		{
			get { foreach (GameObject go in objects.ToArray()) if (go) yield return go; }
		}

		/// <summary>Leaves every object not kept with DontDestroyOnLoad and what was drawn, and builds the named scene.</summary>
		public static void LoadLevel(string levelName)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.keep) Remove(go);
			GUI.Clear();
			Application.loadedLevelName = levelName;
			if (BuildScene == null || !BuildScene(levelName))
				Log("No scene \"" + levelName + "\" in the scene table: the scene is empty");
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Time.frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += Time.frameTime;
			Input.BeginFrame();

			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour mb in Scripts())
					if (!mb.awoken) { mb.awoken = true; again = true; Call(mb, "Awake"); }
				foreach (MonoBehaviour mb in Scripts())
					if (mb.awoken && !mb.started && mb.enabled)
					{
						mb.started = true;
						again = true;
						IEnumerator routine = Call(mb, "Start") as IEnumerator;
						if (routine != null) mb.StartCoroutine(routine);
					}
			}

			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && mb.enabled && mb) Call(mb, "Update");

			foreach (MonoBehaviour mb in Scripts())
				foreach (Coroutine c in mb.coroutines.ToArray())
				{
					if (c.done || !mb) continue;
					if (frameCount >= c.resumeFrame && Time.time >= c.resumeAt - 0.00001f) Step(c);
				}
			foreach (MonoBehaviour mb in Scripts())
				mb.coroutines.RemoveAll(c => c.done);

			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && mb.enabled && mb) Call(mb, "LateUpdate");

			GUI.BeginFrame();
			// OnGUI runs once per frame here; Unity calls it at least twice a frame, for layout
			// and repaint, and again for each input event.
			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && mb.enabled && mb) Call(mb, "OnGUI");
			GUI.EndFrame();

			foreach (Object o in destroyQueue.ToArray())
			{
				if (o is GameObject) Remove((GameObject)o);
				else if (o is Component) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
				else o.destroyed = true;
			}
			destroyQueue.Clear();

			if (levelToLoad != null)
			{
				string levelName = levelToLoad;
				levelToLoad = null;
				LoadLevel(levelName);
			}
			Input.EndFrame();
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		/// <summary>Calls a message method of that name, any visibility; errors are logged as Unity does.</summary>
		public static object Call(Component target, string message, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				string at = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
				Log("Error: " + inner.GetType().Name + " in " + target.GetType().Name + "." + message + ": " + inner.Message + " " + at);
				return null;
			}
		}

		/// <summary>Runs a coroutine to its next yield and notes when it resumes.</summary>
		internal static void Step(Coroutine c)
		{
			while (!c.done)
			{
				if (!c.owner) { c.done = true; return; }
				IEnumerator top = c.routine.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Log("Error: " + e.GetType().Name + " in coroutine of " + c.owner.GetType().Name + ": " + e.Message);
					c.done = true;
					return;
				}
				if (!more)
				{
					c.routine.Pop();
					if (c.routine.Count == 0) c.done = true;
					continue;
				}
				object yielded = top.Current;
				c.resumeFrame = frameCount + 1;
				c.resumeAt = 0;
				if (yielded is WaitForSeconds)
				{
					c.resumeAt = Time.time + ((WaitForSeconds)yielded).seconds;
					return;
				}
				if (yielded is IEnumerator)
				{
					c.routine.Push((IEnumerator)yielded);
					continue;
				}
				// Any other yield, an AsyncOperation or a Coroutine among them, resumes on the
				// next frame here; Unity waits until that operation or coroutine has finished.
				return;
			}
		}
	}
}
