/*
 * Drives the Menu pages and the control picker with clicks, slider moves and touches. It then
 * checks what is drawn, what PlayerPrefs holds, what was logged and which scene is loaded.
 * Settings are expected in PlayerPrefs once Back or Start Game is clicked. The menu music object
 * is expected to exist only once across scene loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Clicks each button text in turn, with two frames after each click so the next page is drawn
	/// before the following click.
	/// </summary>
	static void Page(params string[] clicks)
	{
		foreach (string text in clicks) Play.Do("click " + text, "frame 2");
	}

	[Fact]
	public void AudioSlidersRoundToHundredthsAndBackSavesThemAndTheMusicFollows()
	{
		Play.At("Menu");
		Page("Options", "Audio");
		Play.Do("slide 1 0.30", "frame");
		Assert.Contains("30", Play.Shown());
		// 0.456 is shown as 46 and later saved as 0.46, so the value is rounded to hundredths
		// before it is shown as a percentage.
		Play.Do("slide 1 0.456", "frame");
		Assert.Contains("46", Play.Shown());
		Page("Back");

		Assert.Equal(0.46f, PlayerPrefs.GetFloat("MusicV"));
		Assert.Equal(0.46f, GameObject.FindGameObjectWithTag("MenuMusic").GetComponent<MenuMusicDestroyer>().DAudio.volume);
		Assert.Contains("Audio", Play.Shown());
	}

	[Fact]
	public void GraphicsSliderNamesAndAppliesTheQualityLevelAndSavesItAsAnInt()
	{
		Play.At("Menu");
		Page("Options", "Graphics");
		// A slider value of 4.5 applies quality level 4, named Beautiful. A value of 9 shows
		// Fantastic, and Back then saves 5.
		Play.Do("slide 1 4.5", "frame");
		Assert.Contains("Beautiful", Play.Shown());
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Play.Do("slide 1 9", "frame");
		Assert.Contains("Fantastic", Play.Shown());
		Page("Back");
		Assert.Equal(5, PlayerPrefs.GetInt("AntiAliasing"));
	}

	[Fact]
	public void GameCenterPageSubmitsTheTotalTimeAndUnlocksByCompletedFlags()
	{
		Play.At("Menu");
		// Only Level2 carries the value 88 here, and only the first achievement is expected to
		// unlock.
		PlayerPrefs.SetInt("Level2Completed", 88);
		PlayerPrefs.SetInt("Level5Completed", 44);
		Page("Game Center", "Leaderboards");
		Play.Do("frame 15");

		Assert.Contains("PlayGameServices.submitScore YOUR_LEADERBOARD_ID 15000", Play.Log);
		Assert.Contains("PlayGameServices.unlockAchievement YOUR_ACHIEVEMENT_ID_1", Play.Log);
		Assert.DoesNotContain("PlayGameServices.unlockAchievement YOUR_ACHIEVEMENT_ID_2", Play.Log);
		Assert.Equal("PlayGameServices.showLeaderboard YOUR_LEADERBOARD_ID AllTime", Play.Log.Last());
		Page("Achievements");
		Play.Do("frame 15");
		Assert.Equal("PlayGameServices.showAchievements", Play.Log.Last());
	}

	[Fact]
	public void StartGameSavesTheSettingsAndLoadsTheLevelSelect()
	{
		Play.At("Menu");
		Page("Options", "Controls");
		// 1.234 is rounded to 1.23, which is the value saved once Start Game is clicked. The page
		// shows 61.5 for it.
		Play.Do("slide 1 1.234", "frame");
		Assert.Contains("61.5", Play.Shown());
		Page("Back", "Back", "Start Game");
		Assert.Equal(1.23f, PlayerPrefs.GetFloat("Accelerometer"));
		Assert.Contains("LoadLevel StoreLevelReal", Play.Log);
	}

	[Fact]
	public void EachOptionsPageGoesBackToOptionsAndOptionsBackToTheFirstPage()
	{
		Play.At("Menu");
		foreach (string page in new[] { "Audio", "Graphics", "Controls" })
		{
			// Each of the three options pages returns to OPTIONS. Back from OPTIONS returns to the
			// first page with Start Game.
			Page("Options", page, "Back");
			Assert.Contains("OPTIONS", Play.Shown());
			Page("Back");
			Assert.Contains("Start Game", Play.Shown());
		}
		Page("Game Center", "Back");
		Assert.Equal(new[] { "Start Game", "Options", "Game Center" }, Play.Shown().ToArray());
	}

	[Fact]
	public void MenuMusicIsMadeOnceLoopsAtTheSavedVolumeAndAnswersStopAndPlay()
	{
		Play.At("Menu");
		// Going to the level select and back must not add a second MenuMusic object.
		Play.Do("load StoreLevelReal", "frame 2", "load MenuReal", "frame 2");
		Assert.Single(PlayerLoop.Objects, o => o.tag == "MenuMusic");
		AudioSource music = GameObject.FindGameObjectWithTag("MenuMusic").GetComponent<MenuMusicDestroyer>().DAudio;
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(0.5f, music.volume);

		Play.Do("send MenuMusic(Clone) StopMenuMusic");
		Assert.False(music.isPlaying);
		Play.Do("send MenuMusic(Clone) PlayMenuMusic");
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ControlPreviewTakesTouchesOnlyWhileShownAndSavesItsControlSystem()
	{
		Play.At("Menu");
		Page("Options", "Controls", "Select Driving Controls >>");
		GUITexture preview = GameObject.Find("AccelButton").GetComponent<GUITexture>();
		// A held touch shows the preview's pressed texture. Ending the touch saves ControlSystem 2
		// and ControllingD 88.
		Play.Do("touch 500 300 stationary", "frame");
		Assert.Equal("MainMenuTextureDown", preview.texture.name);
		Play.Do("touch 500 300 ended", "frame");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlSystem"));
		Assert.Equal(88, PlayerPrefs.GetInt("ControllingD"));

		// On the next preview page the texture is cleared, and an ended touch saves ControlSystem
		// 0.
		Page("Next>>");
		Assert.Null(preview.texture);
		Play.Do("touch 500 300 ended", "frame");
		Assert.Equal(0, PlayerPrefs.GetInt("ControlSystem"));
		Page("Done");
		// After Done the preview no longer answers touches, so neither 0 nor a manually set 2 is
		// overwritten.
		Play.Do("touch 500 300 ended", "frame");
		Assert.Equal(0, PlayerPrefs.GetInt("ControlSystem"));
		PlayerPrefs.SetInt("ControlSystem", 2);
		Play.Do("touch 500 300 ended", "frame");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlSystem"));
	}

	[Fact]
	public void ControlPagesCaptionTheSavedControlSystemAfterSelect()
	{
		Play.At("Menu");
		Page("Options", "Controls", "Select Driving Controls >>", "Select");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlSystem"));
		// The caption reads Selected only on the page whose control system is currently saved.
		Page("Select Driving Controls >>");
		Assert.Contains("Selected", Play.Shown());
		Page("Next>>");
		Assert.Contains("Select", Play.Shown());
		Page("Select");
		Assert.Equal(0, PlayerPrefs.GetInt("ControlSystem"));
		Page("Select Driving Controls >>");
		Assert.Contains("Select", Play.Shown());
		Assert.DoesNotContain("Selected", Play.Shown());
	}

	[Fact]
	public void ControlPickerSavesItsChoiceAndTheChosenFlagThenLoadsLoading()
	{
		Play.At("SelectControls");
		// The picker is drawn after four frames. Select on its first page saves ControlSystem 0
		// and loads Loading.
		Play.Do("frame 4");
		Assert.Contains("Less Precise but easy to play", Play.Shown());
		Assert.Equal("MainMenuTexture", GameObject.Find("ButtonBased").GetComponent<GUITexture>().texture.name);
		Page("Select");
		Assert.Equal(0, PlayerPrefs.GetInt("ControlSystem"));
		Assert.Equal(88, PlayerPrefs.GetInt("ControllingD"));
		Assert.Equal("Loading", Application.loadedLevelName);

		Play.At("SelectControls");
		Play.Do("frame 4");
		Page("Next>>");
		Assert.Contains("More Precise but challenging", Play.Shown());
		Play.Do("click Select", "frame");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlSystem"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}
}
