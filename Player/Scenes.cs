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
			if (!table.ContainsKey(name)) return false;
			table[name]();
			return true;
		}

		static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

		static Texture2D Texture(string name) { Texture2D t = new Texture2D(); t.name = name; return t; }

		static AudioClip Clip(string name, float length) { AudioClip c = new AudioClip(); c.name = name; c.length = length; return c; }

		static GUISkin Skin(string name) { GUISkin s = new GUISkin(); s.name = name; return s; }

		static Font Font(string name) { Font f = new Font(); f.name = name; return f; }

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
	}
}
