/*
 * Plays race level Level3 through the Play helper. It checks how touch zones and tilt become
 * throttle, brake, gear and turn inputs. It also covers the countdown, the race timer and its
 * limit, saving the finish and the best time, hurdles and lives, pause, the camera button, the
 * level's music and scene setup, and moving scenery. Most tests start from Race, which runs past
 * the countdown. The expected numbers treat 30 frames as one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>A race level past its 3 s countdown.</summary>
	static EldazaGUI Race(params (string key, float value)[] saved)
	{
		Play.At("Level3", saved);
		Play.Do("frame 90");
		return Play.Script<EldazaGUI>("Main");
	}

	static CarControl Car() { return GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>(); }

	static void Touch(float x, float y, string phase, int frames = 1) { Play.Do("touch " + x + " " + y + " " + phase, "frame " + frames); }

	[Fact]
	public void ControlsAnswerOnlyAfterTheCountdownThenThrottleDrivesAndBrakeReversesFromAStop()
	{
		Play.At("Level3");
		// During the countdown a throttle touch leaves the gear at 0 and the pedal texture
		// unpressed.
		Touch(1000, 100, "began");
		Assert.Equal(0, Car().gearInput);
		Assert.Equal("AcceleratorTexture", Play.Script<GUITexture>("Accelerator").texture.name);
		Play.Do("frame 90");

		Touch(1000, 100, "began", 2);
		Assert.Equal(1, Car().gearInput);
		Assert.Equal(1, Car().motorInput);
		Assert.Equal("AcceleratorTextureDown", Play.Script<GUITexture>("Accelerator").texture.name);
		Assert.Contains("D", Play.Shown());
		Touch(1000, 100, "ended", 2);
		Assert.Equal(0, Car().motorInput);
		// Holding the brake zone from a standstill selects reverse, gear -1, with the motor at
		// full.
		Touch(800, 100, "stationary", 2);
		Assert.Equal(-1, Car().gearInput);
		Assert.Equal(1, Car().motorInput);
		Assert.Equal("BrakeTextureDown", Play.Script<GUITexture>("BrakeMe").texture.name);
	}

	[Fact]
	public void PedalsBrakeWhileRollingAndChangeGearOnlyNearAStandstill()
	{
		EldazaGUI race = Race();
		Touch(1000, 100, "began");
		// While rolling forward at 10, a brake touch brakes fully with the motor off and keeps the
		// forward gear. The speed shows as 22 mph.
		Play.Do("velocity Car0 0 0 10", "touch 1000 100 ended", "frame", "touch 800 100 began", "frame 2");
		Assert.Equal(1, Car().gearInput);
		Assert.Equal(1, Car().brakeInput);
		Assert.Equal(0, Car().motorInput);
		Assert.Contains("22  mph ", Play.Shown());

		Play.Do("velocity Car0 0 0 0", "touch 800 100 ended", "frame 2");
		Assert.Equal(0, Car().gearInput);
		Assert.Contains("N", Play.Shown());
	}

	[Fact]
	public void FiveZoneLayoutBoundsAndTheUpperHalf()
	{
		EldazaGUI race = Race();
		(float x, float pedal, float turn)[] zones = { (130, 0, -1), (200, 0, 1), (500, 0, 0), (760, -1, 0), (950, 1, 0) };
		foreach (var zone in zones)
		{
			Touch(zone.x, 100, "began", 2);
			Assert.Equal(zone.pedal, race.GetSteeringInput);
			Assert.Equal(zone.turn, System.Math.Sign(race.GetTurnInput));
			Touch(zone.x, 100, "ended", 10);
		}
		// A touch in the upper half, at y 500, is not a control in this layout.
		Touch(950, 500, "began");
		Assert.Equal(0, race.GetSteeringInput);
	}

	[Fact]
	public void TiltLayoutHalvesAndItsSteeringThroughTheFilter()
	{
		// With ControlSystem 2 the turn buttons are hidden. A touch at x 600 throttles and one at
		// x 400 brakes.
		EldazaGUI race = Race(("ControlSystem", 2));
		Assert.False(Play.Script<GUITexture>("RightTurn").enabled);
		Touch(600, 100, "began");
		Assert.Equal(1, race.GetSteeringInput);
		Touch(400, 100, "stationary");
		Assert.Equal(-1, race.GetSteeringInput);
		Touch(400, 500, "began");
		Assert.Equal(-1, race.GetSteeringInput);
		Touch(400, 500, "ended");
		Assert.Equal(0, race.GetSteeringInput);

		// Tilt 0.5 times the default Accelerometer value 0.48 gives a target of 0.24. The first
		// frame moves less than a quarter of the way there, and 60 frames settle on the target to
		// three decimals.
		Play.Do("tilt 0.5 0 0", "frame");
		float first = Car().steerInput;
		Assert.True(first > 0 && first < 0.5f * 0.48f / 4);
		Play.Do("frame 60");
		Assert.Equal(0.5f * 0.48f, Car().steerInput, 3);
	}

	[Fact]
	public void ThreeSecondsWithoutTiltSteeringShowTheHintUntilClose()
	{
		Play.At("Level3", ("ControlSystem", 2));
		// After the two frames Play.At runs following the load, 88 more frames show no hint but 3
		// more do. So the hint appears between 90 and 93 frames after load.
		Play.Do("frame 88");
		Assert.DoesNotContain("Close", Play.Shown());
		Play.Do("frame 3");
		Assert.Contains("Close", Play.Shown());
		Play.Do("click Close", "frame", "frame");
		Assert.DoesNotContain("Close", Play.Shown());
	}

	/// <summary>
	/// Turn builds at 0.96 per second, twice 0.48, and falls back at 5.76 per second, six times as
	/// fast.
	/// </summary>
	[Fact]
	public void TurnBuildsAtTwiceTheSteeringAndReturnsSixTimesFasterSnappingNearZero()
	{
		EldazaGUI race = Race();
		Touch(200, 100, "began", 15);
		// 15 frames build 15/30 × 0.96 = 0.48.
		Assert.Equal(15 / 30f * 0.96f, race.GetTurnInput, 3);
		Touch(200, 100, "ended");
		// Each frame after release takes 5.76/30 = 0.192 off, giving 0.288 and then 0.096.
		Assert.Equal(15 / 30f * 0.96f - 5.76f / 30, race.GetTurnInput, 3);
		Play.Do("frame");
		Assert.Equal(15 / 30f * 0.96f - 2 * 5.76f / 30, race.GetTurnInput, 3);
		Play.Do("frame");
		// A further step of 0.192 would pass zero, so the input snaps to 0 instead.
		Assert.Equal(0, race.GetTurnInput);
		Touch(130, 100, "began", 45);
		// 45 frames would build 1.44, so the turn input is clamped at -1.
		Assert.Equal(-1, race.GetTurnInput);
		Touch(130, 100, "ended", 6);
		Assert.Equal(0, race.GetTurnInput);
	}

	[Fact]
	public void RaceTimeRunsAfterTheCountdownAndTimeOutEndsTheRace()
	{
		Play.At("Level3");
		EldazaGUI race = Play.Script<EldazaGUI>("Main");
		// A pause and Continue during the countdown leave the timer stopped. The race time still
		// reads 0 about 93 frames after load.
		Play.Do("frame 30", "click II", "frame", "frame", "click Continue", "frame");
		Assert.False(Play.Script<Timer>("Timer").working);
		Play.Do("frame 58");
		Assert.Equal(0, race.YourTime);
		// With a 2 s limit, 31 frames read about 1 s. The next 31 frames run out the limit, ending
		// with GameComplete 14 and the Time Out message.
		Play.Script<Timer>("Timer").TimeLimit = 2;
		Play.Do("frame 31");
		Assert.Equal(1, race.YourTime, 1);
		Assert.StartsWith("Time :  1", race.YourTimeString);
		Play.Do("frame 31");
		Assert.Equal(14, race.GameComplete);
		Assert.Contains("Game Over\n\nTime Out..", Play.Shown());
		Play.Do("frame");
		Assert.Equal(0.0005f, Time.timeScale);
		Play.Do("click Main Menu", "frame");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(GUI.Drawn);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FinishSavesProgressAndTimeAndShowsTheResultAfterThreeAndAHalfSeconds()
	{
		// LevelSelected 3 raises TrickyHighwayLevel from 1 to 3. 1140 frames are 38 s, better than
		// the saved 45, so both saved times become 38.
		EldazaGUI race = Race(("LevelSelected", 3), ("TrickyHighwayLevel", 1), ("Level3ST", 45));
		Play.Do("frame 1140", "trigger Finish", "frame");
		Assert.Equal(3, PlayerPrefs.GetInt("TrickyHighwayLevel"));
		Assert.Equal(88, PlayerPrefs.GetInt("Level3Completed"));
		Assert.Equal(38, PlayerPrefs.GetFloat("Level3YT"), 1);
		Assert.Equal(38, PlayerPrefs.GetFloat("Level3ST"), 1);
		Assert.False(Play.Script<Timer>("Timer").working);
		Play.Do("frame 104");
		Assert.DoesNotContain("Next Level", Play.Shown());
		Play.Do("frame 2");
		Assert.StartsWith("Congratulations..!!!!", Play.Shown().First(t => t.StartsWith("Congr")));
		Play.Do("click Rate Me", "frame");
		Assert.StartsWith("OpenURL", Play.Log.Last());
		Play.Do("click Next Level", "frame");
		Assert.Equal("StoreLevelReal", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyTimesOverTwentySecondsAndBetterBecomeTheBest()
	{
		Race(("LevelSelected", 1), ("TrickyHighwayLevel", 4), ("Level3ST", 45));
		// 450 frames are 15 s. That time is saved as Level3YT, but it is under 20 s, so the best
		// time stays 45 and TrickyHighwayLevel stays 4.
		Play.Do("frame 450", "trigger Finish", "frame");
		Assert.Equal(15, PlayerPrefs.GetFloat("Level3YT"), 1);
		Assert.Equal(45, PlayerPrefs.GetFloat("Level3ST"));
		Assert.Equal(4, PlayerPrefs.GetInt("TrickyHighwayLevel"));

		Race(("Level3ST", 45));
		// 1500 frames are 50 s, slower than 45, so the best time is kept.
		Play.Do("frame 1500", "trigger Finish", "frame");
		Assert.Equal(50, PlayerPrefs.GetFloat("Level3YT"), 1);
		Assert.Equal(45, PlayerPrefs.GetFloat("Level3ST"));
	}

	[Fact]
	public void HurdlesCostLivesAndPutTheCarBackAndTheLastLifeEndsTheGame()
	{
		EldazaGUI race = Race();
		// A first hurdle contact, and another 29 frames later, leave three lives. A contact two
		// frames after that costs a life and puts the car back at z 50.
		Play.Do("move Car0 5 0 99", "collide Hurdle Car0 stay", "frame 29", "collide Hurdle Car0 stay");
		Assert.Equal(3, Play.Script<Starting>("StartTimer").Lives);
		Play.Do("frame 2", "collide Hurdle Car0 stay");
		Assert.Equal(2, Play.Script<Starting>("StartTimer").Lives);
		Assert.Equal(new Vector3(0, 0, 50), GameObject.Find("Car0").transform.position);

		// The hurdle trigger at z 119 also returns the car to z 50. The next trigger hit ends the
		// game with GameComplete 1.
		Play.Do("move Car0 5 0 119", "trigger HurdleTrigger", "frame");
		Assert.Equal(new Vector3(0, 0, 50), GameObject.Find("Car0").transform.position);
		Assert.Equal(0, race.GameComplete);
		Play.Do("trigger HurdleTrigger", "frame");
		Assert.Equal(1, race.GameComplete);
		Assert.Contains("Game Over", Play.Shown());
		Play.Do("click Try Again", "frame");
		Assert.Equal("StoreLevelReal", Application.loadedLevelName);

		race = Race();
		// Forty-five frames of continuous contact cost just one life and do not end the game.
		for (int i = 0; i < 45; i++) Play.Do("collide Hurdle Car0 stay", "frame");
		Assert.Equal(2, Play.Script<Starting>("StartTimer").Lives);
		Assert.Equal(0, race.GameComplete);
	}

	[Fact]
	public void GameOverTriggerEndsAtOnceAndTryAgainGoesToLoadingOnlyWhenPaid()
	{
		EldazaGUI race = Race(("MorningServicesTrickyHighwayLevelPack", 88));
		Play.Do("trigger GameOver", "frame");
		Assert.Equal(1, race.GameComplete);
		// The pause button does nothing once the game is over. With the value 88 saved, Try Again
		// goes to Loading instead of the level select.
		Play.Do("click II", "frame");
		Assert.False(race.paused);
		Play.Do("click Try Again", "frame");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void PauseSlowsTimeAndPausesTimerMusicAndRainUntilContinue()
	{
		EldazaGUI race = Race();
		// Pausing slows time to 0.0005 and stops the timer, the music and the rain sound. Continue
		// starts them all again.
		Play.Do("frame 120", "click II", "frame", "frame");
		Assert.Contains("\nGAME PAUSED..", Play.Shown());
		Assert.Equal(0.0005f, Time.timeScale);
		Assert.False(Play.Script<Timer>("Timer").working);
		Assert.False(Play.Script<AudioHandlerV>("AudioHandlerV").AAudio.isPlaying);
		Assert.False(Play.Script<RainSound>("LightRain").DAudio.isPlaying);

		Play.Do("click Continue", "frame");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Script<Timer>("Timer").working);
		Assert.True(Play.Script<AudioHandlerV>("AudioHandlerV").AAudio.isPlaying);
		Assert.True(Play.Script<RainSound>("LightRain").DAudio.isPlaying);

		Play.Do("click II", "frame", "frame", "click Reset", "frame");
		Assert.Equal("StoreLevelReal", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ACarOnItsSideIsSetUprightAfterThreeSlowSeconds()
	{
		Race();
		Play.Do("move Car0 0 0 10 0 0 90", "velocity Car0 0 0 5", "frame 120");
		Assert.Equal(90, GameObject.Find("Car0").transform.eulerAngles.z, 1);
		// A car rolled 90 degrees stays on its side while moving, even for 120 frames. Once
		// stopped, it is set upright after between 89 and 91 frames.
		Play.Do("velocity Car0 0 0 0", "frame 89");
		Assert.Equal(90, GameObject.Find("Car0").transform.eulerAngles.z, 1);
		Play.Do("frame 2");
		Assert.Equal(0, GameObject.Find("Car0").transform.eulerAngles.z, 1);
	}

	[Fact]
	public void CameraButtonStepsTheViewOnlyOnTouchesThatBeginOnIt()
	{
		Race();
		Touch(970, 720, "began");
		// A touch that begins on the camera button steps the view and shows the pressed texture.
		// Holding it, or touches beginning elsewhere, do not step it again.
		Assert.Equal("CameraControl.Next view 1", Play.Log.Last(l => l.StartsWith("Camera")));
		Assert.Equal("CameraTextureDown", Play.Script<GUITexture>("CameraPos").texture.name);
		Touch(970, 720, "stationary");
		Touch(500, 720, "began");
		Assert.DoesNotContain("CameraControl.Next view 2", Play.Log);
		Touch(970, 720, "began");
		Assert.Equal("CameraTexture", Play.Script<GUITexture>("CameraPos").texture.name);
	}

	[Fact]
	public void LevelPlaysIntroThenTheNextSongKeepsOnlyTheChosenCarAndSetsTheScene()
	{
		Play.At("Level3", ("SelectedCar", 8), ("MusicLastPlayed", 5), ("MusicV", 0.8f));
		Assert.True(GameObject.FindGameObjectWithTag("MenuMusic") == null);
		Assert.Equal(new[] { "Car8" }, PlayerLoop.Objects.Where(o => o.tag == "Player").Select(o => o.name).ToArray());
		AudioHandlerV audio = Play.Script<AudioHandlerV>("AudioHandlerV");
		Assert.True(audio.DAudio.isPlaying);
		Assert.Equal(0.8f, audio.DAudio.volume);
		// After 121 frames the intro stops and Song1 loops at half the saved volume, 0.4. With 5
		// saved as the last song, 1 is saved next.
		Play.Do("frame 121");
		Assert.False(audio.DAudio.isPlaying);
		Assert.Equal("Song1", audio.AAudio.clip.name);
		Assert.True(audio.AAudio.isPlaying && audio.AAudio.loop);
		Assert.Equal(0.4f, audio.AAudio.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicLastPlayed"));

		AudioSource rain = Play.Script<RainSound>("LightRain").DAudio;
		Assert.True(rain.isPlaying && rain.loop);
		// The rain loops at 0.35, and the ambient light is a grey between 0.55 and 0.7 with red
		// equal to blue.
		Assert.Equal(0.35f, rain.volume, 3);
		Color ambient = RenderSettings.ambientLight;
		Assert.InRange(ambient.r, 0.55f, 0.7f);
		Assert.Equal(ambient.r, ambient.b);
		Assert.Null(GameObject.Find("Daylight"));
		Assert.Equal(AnisotropicFiltering.Enable, QualitySettings.anisotropicFiltering);
		Assert.Equal(2, QualitySettings.antiAliasing);

		Play.Do("send LightRain DisableRain", "frame");
		Assert.Null(GameObject.Find("LightRain"));
		Play.Do("click II", "frame");
		Assert.True(Play.Script<EldazaGUI>("Main").paused);
	}

	[Fact]
	public void SceneryMovesAndTheCameraShakesAndSettles()
	{
		Race();
		Transform box = GameObject.Find("SwingingBox").transform;
		Transform spinner = GameObject.Find("Spinner").transform;
		Vector3 boxAt = box.position;
		Quaternion spun = spinner.rotation;
		Play.Do("frame 30");
		Assert.True(box.position.x > boxAt.x && box.position.z == boxAt.z);
		Assert.NotEqual(spun.eulerAngles, spinner.rotation.eulerAngles);
		Transform arrow = GameObject.Find("Arrow").transform;
		Assert.Equal(100, arrow.position.z);
		Assert.InRange(arrow.position.y, 2, 12);

		Transform camera = GameObject.Find("MainCamera").transform;
		camera.position = new Vector3(1, 2, 3);
		// A Shake message moves the camera off its place, and within 150 frames it settles back to
		// within 0.01.
		Play.Do("send MainCamera Shake", "frame");
		Assert.NotEqual(new Vector3(1, 2, 3), camera.position);
		Play.Do("frame 150");
		Assert.True((camera.position - new Vector3(1, 2, 3)).magnitude < 0.01f);

		Play.Do("load Level3", "frame");
		box = GameObject.Find("SwingingBox").transform;
		// Under a parent moved to x 100, a box placed at x 120 stays between 120 and 130 over 30
		// frames.
		box.parent = new GameObject("Stand").transform;
		box.parent.position = new Vector3(100, 0, 0);
		box.position = new Vector3(120, 1, 150);
		Play.Do("frame 30");
		Assert.InRange(box.position.x, 120, 130);
	}
}
