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

		static Texture2D Texture(string name) { Texture2D t = new Texture2D(); t.name = name; return t; }

		static AudioClip Clip(string name, float length) { AudioClip c = new AudioClip(); c.name = name; c.length = length; return c; }

		static GUISkin Skin(string name) { GUISkin s = new GUISkin(); s.name = name; return s; }

		static Font Font(string name) { Font f = new Font(); f.name = name; return f; }

		static Material Material(string name) { Material m = new Material(); m.name = name; return m; }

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
			EldazaMainSelectorScene main = Add<EldazaMainSelectorScene>(new GameObject("Main"));
			main.GuiskNormal = Skin("GuiskNormal");
			main.GuiskRetina = Skin("GuiskRetina");
			main.D = Clip("D", 0.2f);
			main.AccelButton = AccelButton();
			main.ButtonBased = ButtonBased();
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

		static GameObject AccelButton()
		{
			GameObject preview = new GameObject("AccelButton");
			Add<GUITexture>(preview);
			MainMenuAccelButton button = Add<MainMenuAccelButton>(preview);
			button.MainMenuTexture = Texture("MainMenuTexture");
			button.MainMenuTextureDown = Texture("MainMenuTextureDown");
			button.D = Clip("D", 0.2f);
			return preview;
		}

		static GameObject ButtonBased()
		{
			GameObject preview = new GameObject("ButtonBased");
			Add<GUITexture>(preview);
			MainMenuButtonBased button = Add<MainMenuButtonBased>(preview);
			button.MainMenuTexture = Texture("MainMenuTexture");
			button.MainMenuTextureDown = Texture("MainMenuTextureDown");
			button.D = Clip("D", 0.2f);
			return preview;
		}

		static void SelectControls()
		{
			SelectControls main = Add<SelectControls>(new GameObject("Main"));
			main.GuiskNormal = Skin("GuiskNormal");
			main.GuiskRetina = Skin("GuiskRetina");
			main.D = Clip("D", 0.2f);
			main.AccelButton = AccelButton();
			main.ButtonBased = ButtonBased();
		}
	
		static void StoreLevelReal()
		{
			GameObject main = new GameObject("Main");
			VStoreLevel store = Add<VStoreLevel>(main);
			store.NormalSkin = Skin("NormalSkin");
			store.RetinaSkin = Skin("RetinaSkin");
			store.D = Clip("D", 0.2f);
			Add<Billing>(main);
			Add<AllAdsEldaza>(new GameObject("Ads"));
		}

		static void StoreLevel()
		{
			StoreLevel store = Add<StoreLevel>(new GameObject("Main"));
			store.GuiskNormal = Skin("GuiskNormal");
			store.GuiskRetina = Skin("GuiskRetina");
			store.D = Clip("D", 0.2f);
		}

		static void StoreCarsLevel()
		{
			GameObject main = new GameObject("Main");
			CarStore store = Add<CarStore>(main);
			store.NormalSkin = Skin("NormalSkin");
			store.RetinaSkin = Skin("RetinaSkin");
			store.D = Clip("D", 0.2f);
			store.MenuMusicPrefab = MenuMusicPrefab();
			// One camera angle for each car, side by side.
			store.GoodAngles = new Transform[7];
			for (int i = 0; i < 7; i++)
			{
				store.GoodAngles[i] = new GameObject("GoodAngle" + i).transform;
				store.GoodAngles[i].position = new Vector3(i * 10, 2, -6);
			}
			Add<Billing>(main);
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

			Leaderboard leaderboard = Add<Leaderboard>(new GameObject("Leaderboard"));
			leaderboard.MainMenuTexture = Texture("MainMenuTexture");
			leaderboard.MainMenuTextureDown = Texture("MainMenuTextureDown");
			leaderboard.D = Clip("D", 0.2f);
			MainMenuAchievements achievements = Add<MainMenuAchievements>(new GameObject("MainMenuAchievements"));
			achievements.MainMenuTexture = Texture("MainMenuTexture");
			achievements.MainMenuTextureDown = Texture("MainMenuTextureDown");
			achievements.D = Clip("D", 0.2f);
			achievements.A = Clip("A", 60);
			BackButton back = Add<BackButton>(new GameObject("BackButton"));
			back.MainMenuTexture = Texture("MainMenuTexture");
			back.MainMenuTextureDown = Texture("MainMenuTextureDown");
			back.D = Clip("D", 0.2f);
			CloseButton close = Add<CloseButton>(new GameObject("CloseButton"));
			close.MainMenuTexture = Texture("MainMenuTexture");
			close.MainMenuTextureDown = Texture("MainMenuTextureDown");
			close.D = Clip("D", 0.2f);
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
				cars[i] = new GameObject("Car" + i);
				cars[i].tag = "Player";
				Add<CarControl>(cars[i]);
				Add<CarSettings>(cars[i]);
				Add<CarCameras>(cars[i]).CameraLookAtPoint = Place("Car" + i + "LookAt", 0, 1, 2);
				Add<CarDamage>(cars[i]);
				Add<Rigidbody>(cars[i]);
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

		/// <summary>What a race level and the how-to-play level share: controls, rain and scenery.</summary>
		static void Track()
		{
			Brakes brakes = Add<Brakes>(Control("BrakeMe", "BrakeMe", null).gameObject);
			brakes.MainMenuTexture = Texture("BrakeTexture");
			brakes.MainMenuTextureDown = Texture("BrakeTextureDown");
			RightTurnA right = Add<RightTurnA>(Control("RightTurn", "RightTurn", null).gameObject);
			right.MainMenuTexture = Texture("RightTurnTexture");
			right.MainMenuTextureDown = Texture("RightTurnTextureDown");
			LeftTurnA left = Add<LeftTurnA>(Control("LeftTurn", "LeftTurn", null).gameObject);
			left.MainMenuTexture = Texture("LeftTurnTexture");
			left.MainMenuTextureDown = Texture("LeftTurnTextureDown");

			GameObject rain = new GameObject("LightRain");
			Add<Renderer>(rain);
			Add<RainSound>(rain).D = Clip("Rain", 10);
			Add<RainController>(rain);

			HUrdleBoxRidder box = Add<HUrdleBoxRidder>(Place("SwingingBox", 20, 1, 150).gameObject);
			box.Direction = 1;
			Rotator climate = Add<Rotator>(new GameObject("Climate"));
			climate.Daylight = new GameObject("Daylight");
			Add<rotater>(new GameObject("Spinner"));
			Add<Notification>(new GameObject("Notice"));
		}

		static void Songs(AudioClip[] songs)
		{
			for (int i = 0; i < 5; i++) songs[i] = Clip("Song" + (i + 1), 120);
		}

		static void RaceLevel()
		{
			EldazaGUI main = Add<EldazaGUI>(new GameObject("Main"));
			main.SelectedCars = Cars();
			main.Cars = new CarControl[1];
			main.CarPosition = Place("CarPosition", 0, 0, 0);
			main.MainCamera = MainCamera();
			main.guiSkinNormal = Skin("guiSkinNormal");
			main.guiSkinRetina = Skin("guiSkinRetina");
			main.DA = Clip("DA", 0.2f);
			main.SkyMaterial = Material("SkyMaterial");

			Accelerator accelerator = Add<Accelerator>(Control("Accelerator", "Untagged", Texture("AcceleratorTexture")).gameObject);
			accelerator.MainMenuTexture = Texture("AcceleratorTexture");
			accelerator.MainMenuTextureDown = Texture("AcceleratorTextureDown");
			CameraPos cameraButton = Add<CameraPos>(Control("CameraPos", "Untagged", Texture("CameraTexture")).gameObject);
			cameraButton.MainMenuTexture = Texture("CameraTexture");
			cameraButton.MainMenuTextureDown = Texture("CameraTextureDown");
			cameraButton.D = Clip("D", 0.2f);
			Track();

			AudioHandlerV audio = Add<AudioHandlerV>(new GameObject("AudioHandlerV"));
			audio.D = Clip("Intro", 4);
			AudioClip[] songs = new AudioClip[5];
			Songs(songs);
			audio.Song1 = songs[0]; audio.Song2 = songs[1]; audio.Song3 = songs[2]; audio.Song4 = songs[3]; audio.Song5 = songs[4];

			Add<Timer>(new GameObject("Timer")).TimeLimit = 300;
			Add<Starting>(new GameObject("StartTimer")).Lives = 3;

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
			Add<Arrow>(Place("Arrow", 0, 5, 0).gameObject).list = new GameObject[] { hurdle, finish };
		}

		static void HowToPlayLevel()
		{
			HowToPlayGui main = Add<HowToPlayGui>(new GameObject("Main"));
			main.SelectedCars = Cars();
			main.Cars = new CarControl[1];
			main.CarPosition = Place("CarPosition", 0, 0, 0);
			main.MainCamera = MainCamera();
			main.guiSkinNormal = Skin("guiSkinNormal");
			main.guiSkinRetina = Skin("guiSkinRetina");
			main.DA = Clip("DA", 0.2f);
			main.SkyMaterial = Material("SkyMaterial");

			AcceleratorH accelerator = Add<AcceleratorH>(Control("Accelerator", "Untagged", Texture("AcceleratorTexture")).gameObject);
			accelerator.MainMenuTexture = Texture("AcceleratorTexture");
			accelerator.MainMenuTextureDown = Texture("AcceleratorTextureDown");
			CameraH cameraButton = Add<CameraH>(Control("CameraH", "Untagged", Texture("CameraTexture")).gameObject);
			cameraButton.MainMenuTexture = Texture("CameraTexture");
			cameraButton.MainMenuTextureDown = Texture("CameraTextureDown");
			cameraButton.D = Clip("D", 0.2f);
			Track();

			HowToPlayAudio audio = Add<HowToPlayAudio>(new GameObject("AudioHandlerV"));
			audio.D = Clip("Intro", 4);
			AudioClip[] songs = new AudioClip[5];
			Songs(songs);
			audio.Song1 = songs[0]; audio.Song2 = songs[1]; audio.Song3 = songs[2]; audio.Song4 = songs[3]; audio.Song5 = songs[4];

			Add<HowToPlayTimer>(new GameObject("HowToPlayTimer"));
			GameObject[] targets = new GameObject[7];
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
