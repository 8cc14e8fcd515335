/*
 * Runs scenes of the game on the engine stubs through the Play helper, then checks the log lines,
 * GUI state, loaded level, time scale and PlayerPrefs that result. It covers the game-center
 * screen's sign-in, score and achievement reports and its click and touch buttons; the loading
 * screens' label, shaking icon and exit rule; the car store loader; and the AdNetwork setting,
 * which steps to its next value as scenes load and picks which ad calls appear.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameCenterLoadingAdsTests
{
	/// <summary>
	/// Counts whole-line matches only, so lines that merely start with the text are not counted; it
	/// serves where the same ad line may be logged again on later loads.
	/// </summary>
	static int Count(string line) { return Play.Log.Count(l => l == line); }

	[Fact]
	public void GameCenterSignsInReportsTheWholeTotalAndItsButtonsWork()
	{
		Play.At("GameCenter", ("Level1YT", 300.6f));
		Assert.Contains("Social.localUser.Authenticate: signed in", Play.Log);
		Assert.Contains("Social.ReportScore 15000 TrickyHighwayLeaderBoard", Play.Log);
		Assert.Equal(new Rect(0, 0, 1024, 768), Play.Script<GUITexture>("Background").pixelInset);
		Assert.Equal("Game Center", Play.Script<GUIText>("Title").text);

		Play.Do("click Leaderboard", "frame");
		Assert.Equal("Social.ShowLeaderboardUI", Play.Log.Last());
		Play.Do("click Achievements", "frame");
		Assert.Equal("Social.ShowAchievementsUI", Play.Log.Last());
		Play.Do("click Back", "frame");
		Assert.Equal("MenuReal", Application.loadedLevelName);
	}

	[Fact]
	public void GameCenterReportsExactlyTheTimeAchievementsAtOrAboveTheirThresholds()
	{
		Play.At("GameCenter");
		Assert.Equal(5, Play.Log.Count(l => l.StartsWith("Social.ReportProgress")));

		// The stored value is written as 300 minus an amount, and the expected progress reports
		// fall from five to three to none as that amount grows.
		Play.At("GameCenter", ("Level1YT", 300 - 2200));
		Assert.Contains("Social.ReportProgress TrickyHighwayAchievementReflexes 100", Play.Log);
		Assert.DoesNotContain("Social.ReportProgress TrickyHighwayAchievementCallMeAce 100", Play.Log);
		Assert.Equal(3, Play.Log.Count(l => l.StartsWith("Social.ReportProgress")));

		Play.At("GameCenter", ("Level1YT", 300 - 4100));
		Assert.DoesNotContain(Play.Log, l => l.StartsWith("Social.ReportProgress"));
	}

	[Fact]
	public void TouchButtonsAnswerTheirPhasesOnlyOnTheButton()
	{
		Play.At("GameCenter");
		GUITexture leaderboard = Play.Script<GUITexture>("Leaderboard");
		// A stationary touch only swaps the button's texture, and an ended touch off the button
		// does nothing; the action comes on an ended touch inside the same button, which also
		// restores the normal texture.
		Play.Do("touch 500 480 stationary", "frame");
		Assert.Equal("MainMenuTextureDown", leaderboard.texture.name);
		Play.Do("touch 500 700 ended", "frame");
		Assert.DoesNotContain("Social.ShowLeaderboardUI", Play.Log);
		Play.Do("touch 500 480 ended", "frame");
		Assert.Equal("Social.ShowLeaderboardUI", Play.Log.Last());
		Assert.Equal("MainMenuTexture", leaderboard.texture.name);

		Play.Do("touch 500 260 stationary", "frame");
		Assert.Equal("MainMenuTextureDown", Play.Script<GUITexture>("MainMenuAchievements").texture.name);
		Play.Do("touch 500 80 began", "frame", "touch 500 80 ended", "frame");
		Assert.Equal("MenuReal", Application.loadedLevelName);

		Play.At("GameCenter");
		// An ended touch at the corner (1000, 700) of the 1024 by 768 screen is also expected to
		// lead to MenuReal.
		Play.Do("touch 1000 700 ended", "frame");
		Assert.Equal("MenuReal", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingLabelCyclesItsDotsOnceASecond()
	{
		Play.At("LoadingReal");
		string[] labels = new string[5];
		// At Time.frameTime of 1/30 s, each 30-frame step is one second, so the label is read once
		// a second; the dots go 2, 3, 4, 1, 2 and wrap after four.
		for (int i = 0; i < 5; i++) { labels[i] = Play.Script<GUIText>("Label").text; Play.Do("frame 30"); }
		Assert.Equal(new[] { "Loading..", "Loading...", "Loading....", "Loading.", "Loading.." }, labels);
	}

	[Fact]
	public void StoreCarsSpinsItsIconAndLoadsTheCarStore()
	{
		Play.Launch();
		Play.Do("frame", "load StoreCars", "frame", "frame");
		Assert.Contains("LoadLevel StoreCarsLevel", Play.Log);
		Assert.Equal("StoreCarsLevel", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LoadingShakesAndLeavesOnlyWithAPurchaseFlag()
	{
		Play.At("Loading");
		Transform icon = GameObject.Find("Icon").transform;
		Play.Do("frame");
		Assert.NotEqual(Vector3.zero, icon.position);
		// 150 frames are five seconds of game time with no purchase flag stored, and the scene
		// must still be Loading; with the flag stored, 60 frames (two seconds) are enough to reach
		// LoadingReal.
		Play.Do("frame 150");
		Assert.Equal("Loading", Application.loadedLevelName);

		Play.At("Loading", ("LanteNoTrickyHighwayLevelPack", 88));
		Play.Do("frame 60");
		Assert.Equal("LoadingReal", Application.loadedLevelName);
	}

	[Fact]
	public void AdNetworkCyclesAndEachSettingShowsItsAd()
	{
		Play.Launch();
		Play.Do("frame", "frame");
		Assert.Equal(1, PlayerPrefs.GetInt("AdNetwork"));
		Assert.DoesNotContain(Play.Log, l => l.StartsWith("Chartboost.show"));

		Play.Do("load StoreLevelReal", "frame", "frame");
		Assert.Equal(1, Count("Chartboost.showInterstitial default"));
		Assert.Equal(2, PlayerPrefs.GetInt("AdNetwork"));

		// After the 320 frames, about 10.7 s, no new interstitial has appeared; the next 15
		// frames, half a second, bring exactly one.
		Play.Do("load Loading", "frame", "frame 320");
		Assert.Equal(1, Count("Chartboost.showInterstitial default"));
		Play.Do("frame 15");
		Assert.Equal(2, Count("Chartboost.showInterstitial default"));
		Assert.Equal(12, Count("AdColony.IsVideoAvailable ADCOLONY_ZONE_ID_1: no"));
		Assert.Equal(3, PlayerPrefs.GetInt("AdNetwork"));

		// Here the setting wraps from 3 back to 1, and no interstitial is shown on this load.
		Play.Do("load StoreLevelReal", "frame", "frame 5");
		Assert.Equal(2, Count("Chartboost.showInterstitial default"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdNetwork"));

		Play.Do("load MenuReal", "frame", "frame 5");
		Assert.Equal(2, Count("Chartboost.showInterstitial default"));
		Assert.Equal(2, Count("Chartboost.cacheInterstitial default"));
		Assert.Equal(2, PlayerPrefs.GetInt("AdNetwork"));
	}
}
