// The scene table: for each scene the scripts load, the objects, names, tags and inspector values
// that a Unity scene file would hold. The art is blank placeholders named after the field they fill.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		/// <summary>
		/// Menu and MenuReal build the same scene. A name that is neither in this table nor LevelN
		/// makes Build return false.
		/// </summary>
		static Dictionary<string, Action> table = new Dictionary<string, Action>
		{
			{ "FirstScene", FirstScene },
			{ "Menu", Menu },
			{ "MenuReal", Menu },
			{ "SelectControls", SelectControls },
			{ "StoreLevelReal", StoreLevelReal },
			{ "StoreLevel", StoreLevel },
			{ "StoreCarsLevel", StoreCarsLevel },
			{ "GameCenter", GameCenter },
			{ "StoreCars", StoreCars },
			{ "Loading", Loading },
			{ "LoadingReal", LoadingReal },
		};

		/// <summary>Builds the scene of that name; false when there is none.</summary>
		public static bool Build(string name)
		{
			// Any name that is Level followed only by digits is a level: Level1 is the tutorial,
			// and every other one, such as Level7 or Level50, gets the same race layout.
			if (Regex.IsMatch(name, "^Level[0-9]+$"))
			{
				if (name == "Level1") HowToPlayLevel();
				else RaceLevel();
				return true;
			}
			if (!table.ContainsKey(name)) return false;
			table[name]();
			return true;
		}

		static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

		/// <summary>
		/// Each piece of art is only a named object, so the screen output shows which field a
		/// GUITexture took its texture from.
		/// </summary>
		static Texture2D Texture(string name) { Texture2D t = new Texture2D(); t.name = name; return t; }

		/// <summary>
		/// The length matters: AudioSource.isPlaying turns false once that many real seconds have
		/// passed on a clip that does not loop, such as 0.2 for a click.
		/// </summary>
		static AudioClip Clip(string name, float length) { AudioClip c = new AudioClip(); c.name = name; c.length = length; return c; }

		static GUISkin Skin(string name) { GUISkin s = new GUISkin(); s.name = name; return s; }

		static Font Font(string name) { Font f = new Font(); f.name = name; return f; }

		static Material Material(string name) { Material m = new Material(); m.name = name; return m; }

		/// <summary>
		/// This is a bare named object at a world point, used for targets, triggers and reset
		/// points.
		/// </summary>
		static Transform Place(string name, float x, float y, float z)
		{
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(x, y, z);
			return go.transform;
		}

		static void FirstScene()
		{
			FirstScene2BLoaded first = Add<FirstScene2BLoaded>(new GameObject("Main"));
			// Placeholder best times for levels 1 to 50; index 0 is never read.
			first.BestTimeOfGame = new float[51];
			for (int i = 0; i < 51; i++) first.BestTimeOfGame[i] = 200;
		}

		static void Menu()
		{
			ControlPicker(Add<EldazaMainSelectorScene>(new GameObject("Main")));
			// Its Awake makes the music, so the menu's Start finds it by its tag.
			Add<BackgourndImage>(new GameObject("Background")).MenuMusicPrefab = MenuMusicPrefab();
			Add<AllAdsEldaza>(new GameObject("Ads"));
		}

		static GameObject MenuMusicPrefab()
		{
			GameObject music = new GameObject("MenuMusic", false);
			music.tag = "MenuMusic";
			Add<MenuMusicDestroyer>(music).D = Clip("MenuMusic", 60);
			return music;
		}

		/// <summary>A touch button: its script with its images and click sound, on a GUITexture.</summary>
		static Component TouchButton(string name, Type script)
		{
			// The script must declare public fields MainMenuTexture, MainMenuTextureDown and D, or
			// Set throws. A GUITexture is added only if adding the script left none.
			GameObject button = new GameObject(name);
			Component touched = button.AddComponent(script);
			if (!button.GetComponent<GUITexture>()) Add<GUITexture>(button);
			Buttons(touched, "MainMenuTexture");
			Set(touched, "D", Clip("D", 0.2f));
			return touched;
		}

		/// <summary>A screen that picks the control system, with its two control previews.</summary>
		static void ControlPicker(Component main)
		{
			// Fields are set by name because the two picker scripts share no declared type; each
			// one needs GuiskNormal, GuiskRetina, D, AccelButton and ButtonBased.
			Set(main, "GuiskNormal", Skin("GuiskNormal"));
			Set(main, "GuiskRetina", Skin("GuiskRetina"));
			Set(main, "D", Clip("D", 0.2f));
			Set(main, "AccelButton", TouchButton("AccelButton", typeof(MainMenuAccelButton)).gameObject);
			Set(main, "ButtonBased", TouchButton("ButtonBased", typeof(MainMenuButtonBased)).gameObject);
		}

		static void SelectControls()
		{
			ControlPicker(Add<SelectControls>(new GameObject("Main")));
		}

		/// <summary>A store screen on "Main", with the billing stand-in that takes its purchases.</summary>
		static Component StoreScreen(Type script)
		{
			GameObject main = new GameObject("Main");
			Component store = main.AddComponent(script);
			Set(store, "NormalSkin", Skin("NormalSkin"));
			Set(store, "RetinaSkin", Skin("RetinaSkin"));
			Set(store, "D", Clip("D", 0.2f));
			// Billing sits on the store's own object, so its SendMessage of iTunesFailed reaches
			// the store script.
			Add<Billing>(main);
			return store;
		}

		static void StoreLevelReal()
		{
			StoreScreen(typeof(VStoreLevel));
			Add<AllAdsEldaza>(new GameObject("Ads"));
		}

		static void StoreLevel()
		{
			// This store is built separately: it gets no Billing, and its skins are named
			// GuiskNormal and GuiskRetina rather than NormalSkin and RetinaSkin.
			StoreLevel store = Add<StoreLevel>(new GameObject("Main"));
			store.GuiskNormal = Skin("GuiskNormal");
			store.GuiskRetina = Skin("GuiskRetina");
			store.D = Clip("D", 0.2f);
		}

		static void StoreCarsLevel()
		{
			// The cast holds because StoreScreen returns the component it added, which is exactly
			// this type.
			CarStore store = (CarStore)StoreScreen(typeof(CarStore));
			store.MenuMusicPrefab = MenuMusicPrefab();
			// One camera angle for each car, side by side.
			store.GoodAngles = new Transform[7];
			for (int i = 0; i < 7; i++)
			{
				store.GoodAngles[i] = new GameObject("GoodAngle" + i).transform;
				// The angles stand 10 apart along x, at height 2 and z of -6, so GoodAngle3 is at
				// (30, 2, -6).
				store.GoodAngles[i].position = new Vector3(i * 10, 2, -6);
			}
		}

		static void GameCenter()
		{
			GameCenter main = Add<GameCenter>(new GameObject("Main"));
			main.GuiskNormal = Skin("GuiskNormal");
			main.GuiskRetina = Skin("GuiskRetina");
			main.D = Clip("D", 0.2f);
			main.A = Clip("A", 60);
			GameObject background = new GameObject("Background");
			Add<GUITexture>(background).texture = Texture("Background");
			Add<GameCenterBG>(background);
			GameObject title = new GameObject("Title");
			Add<GUIText>(title);
			Add<GameOn>(title).fontRetina = Font("fontRetina");

			TouchButton("Leaderboard", typeof(Leaderboard));
			Set(TouchButton("MainMenuAchievements", typeof(MainMenuAchievements)), "A", Clip("A", 60));
			TouchButton("BackButton", typeof(BackButton));
			TouchButton("CloseButton", typeof(CloseButton));
		}

		static void LoadingLabel()
		{
			GameObject label = new GameObject("Label");
			Add<GUIText>(label);
			Add<TextRescale>(label).fontRetina = Font("fontRetina");
		}

		static void StoreCars()
		{
			LoadingLabel();
			Add<ShakerPerfect>(new GameObject("Icon"));
			Add<LoadingCarStore>(new GameObject("Loader"));
		}

		static void Loading()
		{
			// Loading is LoadingReal plus the ad object.
			LoadingReal();
			Add<AllAdsEldaza>(new GameObject("Ads"));
		}

		static void LoadingReal()
		{
			LoadingLabel();
			Add<Shaker>(new GameObject("Icon"));
		}

		/// <summary>The nine cars, each tagged Player; CarSelected keeps only the saved one.</summary>
		static GameObject[] Cars()
		{
			GameObject[] cars = new GameObject[9];
			for (int i = 0; i < 9; i++)
			{
				// Every car stays at the origin; only CarNumber, from 0 to 8, tells the cars
				// apart.
				cars[i] = new GameObject("Car" + i);
				cars[i].tag = "Player";
				Add<CarControl>(cars[i]);
				Add<CarSettings>(cars[i]);
				// Each car has its own look-at object, named CarNLookAt, and all of them sit at
				// (0, 1, 2).
				Add<CarCameras>(cars[i]).CameraLookAtPoint = Place("Car" + i + "LookAt", 0, 1, 2);
				Add<CarDamage>(cars[i]);
				Add<Rigidbody>(cars[i]);
				// The collider lets the trigger command pass a Player-tagged car to a trigger.
				Add<Collider>(cars[i]);
				Add<CarSelected>(cars[i]).CarNumber = i;
			}
			return cars;
		}

		static CameraControl MainCamera()
		{
			GameObject camera = new GameObject("MainCamera");
			Add<CameraShake>(camera);
			return Add<CameraControl>(camera);
		}

		static GUITexture Control(string name, string tag, Texture2D texture)
		{
			GameObject control = new GameObject(name);
			control.tag = tag;
			GUITexture image = Add<GUITexture>(control);
			image.texture = texture;
			return image;
		}

		/// <summary>Sets an inspector field by its name, as a scene file does.</summary>
		static void Set(Component script, string field, object value)
		{
			// GetField sees public fields only. A misspelt or private name gives null and a
			// NullReferenceException here, and a value of the wrong type gives an
			// ArgumentException.
			script.GetType().GetField(field).SetValue(script, value);
		}

		static void Buttons(Component script, string texture)
		{
			Set(script, "MainMenuTexture", Texture(texture));
			// The up and down images are named X and XDown, such as RightTurnTexture and
			// RightTurnTextureDown.
			Set(script, "MainMenuTextureDown", Texture(texture + "Down"));
		}

		/// <summary>What a race level and the how-to-play level share, with the scripts that drive each.</summary>
		static void Level(Type gui, Type accelerator, string cameraButton, Type camera, Type audio)
		{
			// The gui type, EldazaGUI or HowToPlayGui, must declare each field set below. The
			// object is named Main because Starting, Timer and HowToPlayTimer find it by that
			// name.
			Component main = new GameObject("Main").AddComponent(gui);
			Set(main, "SelectedCars", Cars());
			// The array is one slot long and left empty.
			Set(main, "Cars", new CarControl[1]);
			Set(main, "CarPosition", Place("CarPosition", 0, 0, 0));
			Set(main, "MainCamera", MainCamera());
			Set(main, "guiSkinNormal", Skin("guiSkinNormal"));
			Set(main, "guiSkinRetina", Skin("guiSkinRetina"));
			Set(main, "DA", Clip("DA", 0.2f));
			Set(main, "SkyMaterial", Material("SkyMaterial"));

			Buttons(Control("Accelerator", "Untagged", Texture("AcceleratorTexture")).gameObject.AddComponent(accelerator), "AcceleratorTexture");
			// The camera button's object has the same name as its script, CameraPos or CameraH.
			Component cameraScript = Control(cameraButton, "Untagged", Texture("CameraTexture")).gameObject.AddComponent(camera);
			Buttons(cameraScript, "CameraTexture");
			Set(cameraScript, "D", Clip("D", 0.2f));
			// The brake and turn images start with no texture; RightTurnA and LeftTurnA set theirs
			// from MainMenuTexture in Start.
			Buttons(Add<Brakes>(Control("BrakeMe", "BrakeMe", null).gameObject), "BrakeTexture");
			Buttons(Add<RightTurnA>(Control("RightTurn", "RightTurn", null).gameObject), "RightTurnTexture");
			Buttons(Add<LeftTurnA>(Control("LeftTurn", "LeftTurn", null).gameObject), "LeftTurnTexture");

			// Both levels name the music object AudioHandlerV, whichever script it carries. D is a
			// 4-second intro, and Song1 to Song5 each last 120 seconds.
			Component music = new GameObject("AudioHandlerV").AddComponent(audio);
			Set(music, "D", Clip("Intro", 4));
			for (int i = 1; i <= 5; i++) Set(music, "Song" + i, Clip("Song" + i, 120));

			GameObject rain = new GameObject("LightRain");
			Add<Renderer>(rain);
			Add<RainSound>(rain).D = Clip("Rain", 10);
			Add<RainController>(rain);

			Add<HUrdleBoxRidder>(Place("SwingingBox", 20, 1, 150).gameObject).Direction = 1;
			Add<Rotator>(new GameObject("Climate")).Daylight = new GameObject("Daylight");
			Add<rotater>(new GameObject("Spinner"));
			Add<Notification>(new GameObject("Notice"));
		}

		static void RaceLevel()
		{
			Level(typeof(EldazaGUI), typeof(Accelerator), "CameraPos", typeof(CameraPos), typeof(AudioHandlerV));
			// Starting finds these objects by the names Timer and Accelerator, and it is itself on
			// StartTimer; Level has already made Accelerator.
			Add<Timer>(new GameObject("Timer")).TimeLimit = 300;
			Add<Starting>(new GameObject("StartTimer")).Lives = 3;

			// The hurdle trigger and the hurdle box both get this point, at z 50, as their
			// ResetPosition.
			Transform resetPoint = Place("ResetPoint", 0, 0, 50);
			GameObject finish = Place("Finish", 0, 0, 300).gameObject;
			Add<Collider>(finish);
			Add<GameCompleteFlag>(finish).D = Clip("Finish", 3);
			GameObject gameOver = Place("GameOver", 40, -5, 200).gameObject;
			Add<Collider>(gameOver);
			Add<GameOverScript>(gameOver);
			GameObject trigger = Place("HurdleTrigger", 0, 0, 120).gameObject;
			Add<Collider>(trigger);
			Add<HurdleGameOverTrigger>(trigger).ResetPosition = resetPoint;
			GameObject hurdle = Place("Hurdle", 0, 1, 100).gameObject;
			Add<Collider>(hurdle);
			Add<HurdleBox>(hurdle).ResetPosition = resetPoint;
			// The arrow's list holds the hurdle first, then the finish.
			Add<Arrow>(Place("Arrow", 0, 5, 0).gameObject).list = new GameObject[] { hurdle, finish };
		}

		static void HowToPlayLevel()
		{
			Level(typeof(HowToPlayGui), typeof(AcceleratorH), "CameraH", typeof(CameraH), typeof(HowToPlayAudio));
			// HowToPlayTimer finds the Main object made by Level for its HowToPlayGui.
			Add<HowToPlayTimer>(new GameObject("HowToPlayTimer"));

			GameObject[] targets = new GameObject[7];
			// Six checkpoints stand 40 apart, so Checkpoint3 sits at z 120 with mycount 2. The
			// seventh target, GameComplete at z 300, ends the list the arrow follows.
			for (int i = 0; i < 6; i++)
			{
				targets[i] = Place("Checkpoint" + (i + 1), 0, 0, 40 * (i + 1)).gameObject;
				Add<Collider>(targets[i]);
				Add<HowToPlayCounter>(targets[i]).mycount = i;
			}
			targets[6] = Place("GameComplete", 0, 0, 300).gameObject;
			Add<Collider>(targets[6]);
			Add<HowToPlayGameComplete>(targets[6]).D = Clip("Finish", 3);
			Add<Arrow>(Place("Arrow", 0, 5, 0).gameObject).list = targets;
		}
	}
}
