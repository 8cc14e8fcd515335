// The start: does the engine's part for the game's scripts. It loads "FirstScene", then takes the
// player's touches, clicks and other commands from standard input, one a line, and runs frames.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Both the default for new threads and the current thread use the invariant culture,
			// so float text the scripts build (such as RaceTime.ToString()) and the int.Parse
			// calls below read and print a dot decimal on every machine.
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			// The first argument, when given, is the prefs file; otherwise PlayerPrefs.txt beside
			// the program is used.
			Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				// Only a line that is exactly quit after trimming stops the loop; "quit # done" is
				// not matched here, so it goes to Command, which answers it as an unknown command.
				if (line.Trim() == "quit") break;
				// Command's text is either empty or already ends in a newline, so Write adds none.
				Console.Write(Command(line));
			}
			// This is reached at end of input or on quit, so the prefs the scripts changed are
			// written once, after the last command.
			PlayerPrefs.Save();
			return 0;
		}

		/// <summary>A fresh launch with the PlayerPrefs of this file: the scene table is set and "FirstScene" loaded.</summary>
		public static void Start(string prefsFile)
		{
			PlayerLoop.Reset(prefsFile);
			// The scene table is hooked in before the first load, so FirstScene is built by
			// Scenes.Build.
			PlayerLoop.BuildScene = Scenes.Build;
			PlayerLoop.LoadLevel("FirstScene");
		}

		/// <summary>Carries out one command line and returns what it prints.</summary>
		public static string Command(string line)
		{
			int hash = line.IndexOf('#');
			// Everything from # on is a comment, so "frame 5 # wait" runs as "frame 5"; a # can
			// therefore never be part of a click's text.
			if (hash >= 0) line = line.Substring(0, hash);
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// A blank or comment-only line prints nothing.
			if (words.Length == 0) return "";
			// rest is the line after the command word with its inner spacing kept, so "click  Play
			// Now" gives "Play  Now" and button texts with spaces can be clicked.
			string rest = line.Trim().Substring(words[0].Length).Trim();
			try
			{
				switch (words[0])
				{
					case "frame":
						int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
						// "frame 10" runs ten frames and prints the screen once, after the last; a
						// count of 0 or less runs no frame but still prints.
						for (int i = 0; i < frames; i++) PlayerLoop.Frame();
						return Screen();
					case "click":
						return Click(rest, words);
					case "slide":
						// For "slide N V", sliders are counted from 1 in drawing order, and the
						// value takes effect on the next frame.
						GUI.Slide(int.Parse(words[1]), Number(words[2]));
						return "";
					case "touch":
						// For "touch x y phase [dx dy]", the phase name is matched without regard
						// to case, so began and Moved both work.
						TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[3], true);
						// The delta is used only when both dx and dy are given; with just one it
						// stays zero.
						Vector2 delta = words.Length > 5 ? new Vector2(Number(words[4]), Number(words[5])) : Vector2.zero;
						Input.AddTouch(new Vector2(Number(words[1]), Number(words[2])), phase, delta);
						return "";
					case "tilt":
						Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
						return "";
					case "axis":
						Input.SetAxis(words[1], Number(words[2]));
						return "";
					case "trigger":
						// Without a second name, the other object is the one found by the Player
						// tag; if there is none, the NullReferenceException is reported by the
						// catch below.
						GameObject other = words.Length > 2 ? Find(words[2]) : GameObject.FindGameObjectWithTag("Player");
						Tell(Find(words[1]), "OnTriggerEnter", other.GetComponent<Collider>());
						return "";
					case "collide":
						Collision collision = new Collision();
						collision.gameObject = Find(words[2]);
						// Any fourth word other than exit, such as stay, sends OnCollisionStay.
						Tell(Find(words[1]), words[3] == "exit" ? "OnCollisionExit" : "OnCollisionStay", collision);
						return "";
					case "move":
						Transform moved = Find(words[1]).transform;
						moved.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
						// Angles are set only when all three follow the position; otherwise the
						// rotation is kept.
						if (words.Length > 7) moved.eulerAngles = new Vector3(Number(words[5]), Number(words[6]), Number(words[7]));
						return "";
					case "velocity":
						Find(words[1]).GetComponent<Rigidbody>().velocity = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
						return "";
					case "send":
						Find(words[1]).SendMessage(words[2]);
						return "";
					case "load":
						Application.LoadLevel(words[1]);
						return "";
					case "show":
						return Show(Find(words[1]));
					case "prefs":
						StringBuilder prefs = new StringBuilder();
						foreach (var pair in PlayerPrefs.All) prefs.AppendLine(pair.Key + " = " + Text(pair.Value));
						return prefs.ToString();
					default:
						return "Unknown command: " + words[0] + "\n";
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException)
			{
				// Only these four kinds become a one-line message and let the loop go on: missing
				// words, bad numbers, unknown names or enum values, and missing objects or
				// components. Other exceptions leave Command.
				return "Cannot do \"" + line.Trim() + "\": " + e.Message + "\n";
			}
		}

		static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

		static GameObject Find(string name)
		{
			GameObject go = GameObject.Find(name);
			// Throwing instead of returning null lets the catch in Command report "no object X"
			// for any misspelt name.
			if (go == null) throw new ArgumentException("no object " + name);
			return go;
		}

		/// <summary>The whole text names the control; else a last word that is a number picks the K-th.</summary>
		static string Click(string rest, string[] words)
		{
			// The whole text is tried first, so a button really labelled "Level 3" wins over the
			// third "Level". Only when that is refused is a trailing number taken as K, so "click
			// Buy 2" clicks the second Buy; words.Length > 2 keeps some text before the number.
			string refused = GUI.Click(rest, 1);
			int number;
			if (refused != null && words.Length > 2 && int.TryParse(words[words.Length - 1], out number))
				refused = GUI.Click(rest.Substring(0, rest.LastIndexOf(' ')).Trim(), number);
			// Null means the click was queued; it takes effect on the next frame, so a click
			// prints nothing until a frame command runs.
			return refused == null ? "" : refused + "\n";
		}

		static void Tell(GameObject target, string message, object argument)
		{
			// A copy of the component list is walked, so a handler that adds or removes components
			// does not change this pass; only MonoBehaviours get the message.
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour) PlayerLoop.Call(c, message, argument);
		}

		/// <summary>The scene, the frame and time, then what the last OnGUI drew, the GUITextures and GUITexts.</summary>
		public static string Screen()
		{
			StringBuilder s = new StringBuilder();
			// The header reads, for example, "== Level3  frame 120  time 2.000  timeScale 1".
			s.AppendLine("== " + Application.loadedLevelName + "  frame " + PlayerLoop.frameCount + "  time " + Time.time.ToString("0.000") + "  timeScale " + Time.timeScale);
			// GUI.Drawn holds the output of the last finished frame's OnGUI; newlines become | so
			// each control stays on one line.
			foreach (GUI.Control c in GUI.Drawn)
			{
				s.Append((c.inWindow ? "  [window] " : "  ") + c.kind + " \"" + c.text.Replace("\n", "|") + "\" " + c.rect);
				if (c.kind == "Slider") s.Append(" value " + c.value);
				if (c.kind == "Toggle") s.Append(c.value > 0 ? " on" : " off");
				s.AppendLine();
			}
			// Disabled images and texts are left out, such as the turn buttons when ControlSystem
			// is not 0. The texture name shows a button's pressed state, such as
			// RightTurnTextureDown.
			foreach (GameObject go in PlayerLoop.Objects)
			{
				GUITexture texture = go.GetComponent<GUITexture>();
				if (texture && texture.enabled)
					s.AppendLine("  GUITexture " + go.name + ": " + (texture.texture ? texture.texture.name : "(none)") + " " + texture.pixelInset);
				GUIText text = go.GetComponent<GUIText>();
				if (text && text.enabled)
					s.AppendLine("  GUIText " + go.name + ": \"" + text.text + "\"");
			}
			return s.ToString();
		}

		/// <summary>The object's place and its scripts' fields.</summary>
		static string Show(GameObject go)
		{
			StringBuilder s = new StringBuilder();
			s.AppendLine(go.name + " (tag " + go.tag + ") position " + go.transform.position + " rotation " + go.transform.eulerAngles);
			foreach (Component c in go.components)
			{
				if (!(c is MonoBehaviour)) continue;
				// The loop walks from the script's class up to, but not including, MonoBehaviour.
				// DeclaredOnly lists each field once, under the class that declares it, private
				// fields included, such as Timer.wasWorking.
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						s.AppendLine("  " + t.Name + "." + f.Name + " = " + Text(f.GetValue(c)));
			}
			return s.ToString();
		}

		static string Text(object value)
		{
			// A Unity object that tests false prints as null, the same as a real null.
			if (value == null || (value is UnityEngine.Object && !(UnityEngine.Object)value)) return "null";
			if (value is string) return "\"" + ((string)value).Replace("\n", "|") + "\"";
			// Numbers and vectors print in the invariant culture.
			if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			if (value is ICollection)
			{
				StringBuilder s = new StringBuilder("[");
				// Collections print recursively as [a, b]; the s.Length > 1 test puts the
				// separator before every item but the first. BestTimeOfGame, for example, prints
				// 51 entries of 200.
				foreach (object item in (ICollection)value) s.Append((s.Length > 1 ? ", " : "") + Text(item));
				return s.Append("]").ToString();
			}
			return value.ToString();
		}
	}
}
