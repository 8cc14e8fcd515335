/*
 * Exercises the level select, the older level list and the car store through the Play helper. It
 * checks the selected level and car, the status box, scrolling, the rotating popups and the store
 * purchase path. It also checks score submission and which scene each button loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// The status box is the last Box control drawn in the latest frame.
	/// </summary>
	static string Box() { return GUI.Drawn.Last(c => c.kind == "Box").text; }

	[Fact]
	public void LevelSelectOpensOnTheNewestOpenLevelAndShowsEachLevelsBox()
	{
		// With TrickyHighwayLevel 3 the list opens on level 4. It shows buttons for levels up to 4
		// and 26 locked buttons after them.
		Play.At("StoreLevelReal", ("TrickyHighwayLevel", 3), ("Level2Completed", 88), ("Level2YT", 45), ("Level3Completed", 44));
		Play.Do("frame");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelSelected"));
		Assert.StartsWith("LEVEL  4", Box());
		Assert.Contains("Level 4", Play.Shown());
		Assert.DoesNotContain("Level 5", Play.Shown());
		Assert.Equal(26, Play.Shown().Count(t => t == "Level Locked"));

		Play.Do("click Level Locked 2", "frame");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelSelected"));
		Play.Do("click Level 2", "frame", "frame");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelSelected"));
		// Level 2, flagged 88, reads Completed with best time 200 and the saved 45. Level 3,
		// flagged 44, reads Incomplete.
		Assert.Equal("LEVEL  2||Status : Completed||Best Time : 200 sec||Your Time : 45 sec", Box().Replace("\n", "|"));
		Play.Do("click Level 3", "frame", "frame");
		Assert.Contains("Status : Incomplete", Box());

		Play.Do("click Continue >>", "frame");
		Assert.Equal("StoreCars", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectBackLoadsTheMenuAndAFlickGlidesToAStopWithinASecond()
	{
		Play.At("StoreLevelReal");
		// A 50-pixel drag moves the scroll by exactly 50. After release it glides on past 300 and
		// stops within 31 frames.
		Play.Do("touch 100 300 began", "frame", "touch 100 350 moved 0 50", "frame", "touch 100 350 ended 0 50", "frame");
		VStoreLevel store = Play.Script<VStoreLevel>("Main");
		Vector2 released = (Vector2)Play.Field(store, "scrollPosition");
		Assert.Equal(50, released.y);
		Play.Do("frame 15");
		Vector2 gliding = (Vector2)Play.Field(store, "scrollPosition");
		Assert.True(gliding.y > 300);
		Play.Do("frame 16");
		Vector2 stopped = (Vector2)Play.Field(store, "scrollPosition");
		Play.Do("frame 5");
		Assert.Equal(stopped, (Vector2)Play.Field(store, "scrollPosition"));

		Play.Do("touch 100 300 began", "frame", "touch 100 600 moved 0 300", "frame", "touch 100 600 ended 0 300", "frame 40");
		// A larger flick is clamped at the end of the list. That end is 31 rows of 768 × 0.125 =
		// 96, minus 0.88 of the 768-high screen: 2976 − 675.84 = 2300.16.
		Assert.Equal(768 * 0.125f * 31 - 768 * 0.88f, ((Vector2)Play.Field(store, "scrollPosition")).y, 1);
		// At that end, the bottom of the last locked button stays on the 768-high screen.
		Assert.True(GUI.Drawn.Last(c => c.text == "Level Locked").rect.y + 96 <= 768);

		Play.Do("click Back", "frame");
		Assert.Equal("MenuReal", Application.loadedLevelName);
	}

	[Fact]
	public void PopupsRotateOnePerVisitAndRatingIsNotAskedAgain()
	{
		// Starting from PopupBox 1, a popup shows on every other visit. The popups rotate through
		// share, premium, rate, premium and back to share.
		Play.At("StoreLevelReal", ("PopupBox", 1));
		string[] seen = new string[9];
		for (int visit = 0; visit < 9; visit++)
		{
			Play.Do("frame");
			GUI.Control window = GUI.Drawn.FirstOrDefault(c => c.inWindow && c.kind == "Box");
			// The second line of the popup box names the offer, and visits without a window record
			// none.
			seen[visit] = window == null ? "none" : window.text.Split('\n')[1];
			Play.Do("load StoreLevelReal", "frame");
		}
		Assert.Equal(new[] { "Please share this game", "none", "Get Access to All Premium Cars", "none", "Did you like this Game ?", "none", "Get Access to All Premium Cars", "none", "Please share this game" }, seen);

		Play.At("StoreLevelReal", ("PopupBox", 5));
		// From PopupBox 5 the rating popup opens. Two YES clicks save RatedApp 8 and open a link,
		// and the next visit shows no popup.
		Play.Do("frame", "click YES", "frame", "frame", "click YES", "frame");
		Assert.Equal(8, PlayerPrefs.GetInt("RatedApp"));
		Assert.StartsWith("OpenURL", Play.Log.Last());
		Play.Do("load StoreLevelReal", "frame", "frame");
		Assert.DoesNotContain(GUI.Drawn, c => c.inWindow);
	}

	[Fact]
	public void PremiumOfferAsksTheStoreWhichAnswersUnpaid()
	{
		Play.At("StoreLevelReal", ("PopupBox", 3));
		// The premium offer calls the store, which answers unpaid. The store window shows the
		// connection error, and no purchase keys are saved.
		Play.Do("frame", "click Premium Cars", "frame", "frame");
		Assert.Contains("Billing PurchaseCar: store not reachable, unpaid", Play.Log);
		Assert.Contains(GUI.Drawn, c => c.inWindow && c.text.Contains("Unable to connect to Store"));
		Assert.DoesNotContain(PlayerPrefs.All, p => p.Key.Contains("Premium") || p.Key.Contains("LevelPack"));
		Play.Do("click Close", "frame", "frame");
		Assert.DoesNotContain(GUI.Drawn, c => c.inWindow);
	}

	[Fact]
	public void LevelSelectSubmitsTheTotalAndUnlocksEachTimeAchievementBelowItsThreshold()
	{
		Play.At("StoreLevelReal");
		Assert.Contains("PlayGameServices.submitScore YOUR_LEADERBOARD_ID 15000", Play.Log);
		Assert.DoesNotContain(Play.Log, l => l.StartsWith("PlayGameServices.unlockAchievement"));

		// Level1YT saved as 300 − 2200 lowers the submitted total by 2200, from 15000 to 12800.
		// That is enough to unlock achievements 1 and 2 but not 3.
		Play.At("StoreLevelReal", ("Level1YT", 300 - 2200));
		Assert.Contains("PlayGameServices.submitScore YOUR_LEADERBOARD_ID 12800", Play.Log);
		Assert.Contains("PlayGameServices.unlockAchievement YOUR_ACHIEVEMENT_ID_1", Play.Log);
		Assert.Contains("PlayGameServices.unlockAchievement YOUR_ACHIEVEMENT_ID_2", Play.Log);
		Assert.DoesNotContain("PlayGameServices.unlockAchievement YOUR_ACHIEVEMENT_ID_3", Play.Log);
	}

	[Fact]
	public void OldLevelListLoadsItsLevelsAndContinueLogsThePaddedLevel()
	{
		// LevelSelected 7 is logged zero-padded as Level07, while 12 is logged as Level12.
		Play.At("StoreLevel", ("LevelSelected", 7));
		Play.Do("frame", "click Continue", "frame");
		Assert.Contains("Debug.Log Level07", Play.Log);
		Assert.Equal("Menu", Application.loadedLevelName);

		Play.At("StoreLevel", ("LevelSelected", 12));
		Play.Do("frame", "click Continue", "frame");
		Assert.Contains("Debug.Log Level12", Play.Log);

		Play.At("StoreLevel");
		Play.Do("frame", "click level04", "frame");
		Assert.Equal("Level04", Application.loadedLevelName);
	}

	static int Car() { return Play.Script<CarStore>("Main").CarSelected; }

	/// <summary>
	/// Clicks the button the given number of times and records the selected car after each click.
	/// </summary>
	static int[] Walk(string button, int clicks)
	{
		int[] cars = new int[clicks];
		for (int i = 0; i < clicks; i++) { Play.Do("click " + button, "frame"); cars[i] = Car(); }
		return cars;
	}

	[Fact]
	public void CarStoreOpensOnCarThreeAndWrapsWithinTheCarsProgressOpened()
	{
		Play.At("StoreCarsLevel");
		// The store opens on car 3. With no progress four cars, 0 to 3, are open, so Next wraps
		// from 3 to 0 and Prev wraps from 0 to 3.
		Assert.Equal(3, Car());
		Assert.Contains("Smooth Van", Box());
		Assert.Equal(new[] { 0, 1, 2, 3, 0 }, Walk("Next >>", 5));
		Assert.Equal(new[] { 3, 2 }, Walk("<< Prev", 2));
		Assert.Equal(new[] { "ESP" }, GUI.Drawn.Where(c => c.kind == "Toggle").Select(c => c.text).ToArray());

		Play.At("StoreCarsLevel", ("TrickyHighwayLevel", 20), ("SelectedCar", 0));
		// TrickyHighwayLevel 20 opens six cars, so Prev from 0 wraps to 5.
		Assert.Equal(new[] { 5, 4 }, Walk("<< Prev", 2));
		Assert.Equal(new[] { 5, 0 }, Walk("Next >>", 2));
	}

	[Fact]
	public void CarStoreKeepsTheSavedCarMappingBothWays()
	{
		Play.At("StoreCarsLevel", ("SelectedCar", 8), ("LanteNoTrickyHighwayPremiumCars", 44));
		// With the value 44 saved under the premium key, saved car 8 shows as index 6 and car 7 as
		// index 5. Play Game maps each index back to the saved number.
		Assert.Equal(6, Car());
		Assert.Equal(new[] { 0 }, Walk("Next >>", 1));
		Assert.Equal(new[] { 6, 5 }, Walk("<< Prev", 2));
		Play.Do("click Play Game >", "frame");
		Assert.Equal(7, PlayerPrefs.GetInt("SelectedCar"));

		Play.At("StoreCarsLevel", ("SelectedCar", 7), ("LanteNoTrickyHighwayPremiumCars", 44));
		Assert.Equal(5, Car());
		Play.Do("click Next >>", "frame", "click Play Game >", "frame");
		Assert.Equal(8, PlayerPrefs.GetInt("SelectedCar"));
	}

	[Fact]
	public void CarStoreOpensAidsWithProgressAndSavesThem()
	{
		Play.At("StoreCarsLevel", ("TrickyHighwayLevel", 4));
		Play.Do("frame");
		// TrickyHighwayLevel 4 adds Traction Control next to ESP, and 7 adds ABS as well.
		Assert.Equal(new[] { "ESP", "Traction Control" }, GUI.Drawn.Where(c => c.kind == "Toggle").Select(c => c.text).ToArray());

		Play.At("StoreCarsLevel", ("TrickyHighwayLevel", 7));
		Play.Do("frame", "click ABS", "frame");
		// Toggling ABS stores AntiLock 28, and toggling ESP off stores 0. Play Game then writes
		// ABS 8, TC 2 and ESP 2.
		Assert.Equal(28, PlayerPrefs.GetInt("AntiLock"));
		Play.Do("click ESP", "frame");
		Assert.Equal(0, PlayerPrefs.GetInt("ESP"));
		Play.Do("click Play Game >", "frame");
		Assert.Equal(8, PlayerPrefs.GetInt("ABS"));
		Assert.Equal(2, PlayerPrefs.GetInt("TC"));
		Assert.Equal(2, PlayerPrefs.GetInt("ESP"));

		Play.At("StoreCarsLevel");
		Play.Do("click Play Game >", "frame", "load StoreCarsLevel", "frame", "frame");
		// With no progress, ESP is on again after Play Game and a reload, and it is stored as 28.
		Assert.Equal(1, GUI.Drawn.Single(c => c.text == "ESP").value);
		Assert.Equal(28, PlayerPrefs.GetInt("ESP"));
	}

	[Fact]
	public void PlayGameSavesTheCarAndLoadsTheControlPickerOnlyUntilControlsAreChosen()
	{
		Play.At("StoreCarsLevel");
		// Prev from car 3 saves car 2, and with no ControllingD the control picker loads next.
		// With ControllingD 88, Play Game goes to Loading instead.
		Play.Do("click << Prev", "frame", "click Play Game >", "frame");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
		Assert.Equal("SelectControls", Application.loadedLevelName);

		Play.At("StoreCarsLevel", ("SelectedCar", 4), ("ControllingD", 88));
		Assert.Equal(4, Car());
		Play.Do("click Play Game >", "frame");
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedCar"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void CarStorePremiumCarsShowsTheStoreWindowAndTheCameraEasesToTheCar()
	{
		Play.At("StoreCarsLevel");
		Play.Do("frame", "click Premium Cars", "frame", "frame");
		Assert.Contains("Billing PurchaseCar: store not reachable, unpaid", Play.Log);
		Assert.Contains(GUI.Drawn, c => c.inWindow && c.text.Contains("Unable to connect to Store"));

		Vector3 angle = GameObject.Find("GoodAngle3").transform.position;
		Transform camera = GameObject.Find("Main").transform;
		float before = (camera.position - angle).magnitude;
		Play.Do("frame 30");
		float after = (camera.position - angle).magnitude;
		// Within 30 frames the camera closes more than half its distance to GoodAngle3 without
		// reaching it.
		Assert.True(after < before / 2 && after > 0);

		Play.Do("click Close", "frame", "click Back", "frame");
		Assert.Equal("StoreLevelReal", Application.loadedLevelName);
	}
}
