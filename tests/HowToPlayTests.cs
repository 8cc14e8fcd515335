/*
 * Plays the tutorial level Level1 through the Play helper. Each test launches fresh with chosen
 * saved values and sends touch, click, trigger and frame commands. It then reads scripts found by
 * object name, the controls drawn in the last frame, and PlayerPrefs. Frame counts assume 30
 * frames per second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HowToPlayTests
{
	/// <summary>
	/// Launches fresh with the given saved values, loads Level1 and returns the script on the
	/// object named Main.
	/// </summary>
	static HowToPlayGui Tutorial(params (string key, float value)[] saved)
	{
		Play.At("Level1", saved);
		return Play.Script<HowToPlayGui>("Main");
	}

	/// <summary>
	/// The hint panel is taken as the last Box control drawn in the latest frame.
	/// </summary>
	static string Hint() { return GUI.Drawn.Last(c => c.kind == "Box").text; }

	static CarControl Car() { return GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>(); }

	[Fact]
	public void FiveHintsInTurnThenCloseStartsTheControlsAndTheTimer()
	{
		HowToPlayGui tutorial = Tutorial();
		// Throttle touches are ignored while the hints are up, so the gear stays at 0.
		Play.Do("touch 1000 100 began", "frame 2");
		Assert.Equal(0, Car().gearInput);
		string[] hints = new string[5];
		// Keeps the first line of each hint, clicking Next >> on the first four and Close on the
		// fifth.
		for (int i = 0; i < 5; i++) { hints[i] = Hint().Split('\n')[0]; Play.Do("click " + (i < 4 ? "Next >>" : "Close"), "frame 2"); }
		Assert.Equal(new[] { "You can control Car by using", "Steer the Car by using", "You can change Graphics quality,", "You can change camera angle using", "Please drive the Car to the position" }, hints);
		Assert.Equal(15, tutorial.StartCount);

		Play.Do("touch 1000 100 began", "frame 2");
		Assert.Equal(1, Car().gearInput);
		// Thirty frames after Close give a race time of 1 to 1.2 seconds.
		Play.Do("frame 30");
		Assert.InRange(tutorial.YourTime, 1, 1.2f);
		Play.Do("touch 130 100 began", "frame 45", "touch 130 100 ended", "frame 6");
		Assert.Equal(0, tutorial.GetTurnInput);
		Play.Do("touch 1000 100 began", "frame", "touch 1000 100 canceled", "frame");
		Assert.Equal(0, tutorial.GetSteeringInput);
	}

	[Fact]
	public void SteeringHintFollowsTheControlSystemAndSkipStartsFromAnyHint()
	{
		HowToPlayGui tutorial = Tutorial(("ControlSystem", 2));
		Play.Do("click Next >>", "frame 2");
		Assert.StartsWith("Steer the Car by holding device", Hint());
		// Skip from the third hint gives a StartCount of 17, not the 15 that Close gives.
		Play.Do("click Next >>", "frame 2", "click Skip", "frame 2");
		Assert.Equal(17, tutorial.StartCount);
		Assert.DoesNotContain("Skip", Play.Shown());
		Assert.True(Play.Script<AcceleratorH>("Accelerator").working);
		Assert.True(Play.Script<HowToPlayTimer>("HowToPlayTimer").working);
	}

	[Fact]
	public void CheckpointsCountOnlyInOrderAndTheFinishAfterAllSixCompletesTheLevel()
	{
		HowToPlayGui tutorial = Tutorial(("LevelSelected", 1));
		Play.Do("click Skip", "frame");
		// A checkpoint hit out of order is ignored and stays in the scene.
		Play.Do("trigger Checkpoint2", "frame");
		Assert.NotNull(GameObject.Find("Checkpoint2"));
		Play.Do("trigger Checkpoint1", "frame", "frame");
		Assert.Null(GameObject.Find("Checkpoint1"));
		Assert.Equal(80, GameObject.Find("Arrow").transform.position.z);
		for (int i = 2; i <= 6; i++) Play.Do("trigger Checkpoint" + i, "frame");
		Assert.Equal(6, Play.Script<HowToPlayGameComplete>("GameComplete").counter);

		// The 900 frames plus the 9 frames spent on checkpoints make 909 frames. At 30 frames a
		// second that is 30.3 s, which is saved as the best time.
		Play.Do("frame 900", "trigger GameComplete", "frame");
		Assert.Equal(2, tutorial.GameComplete);
		Assert.Equal(88, PlayerPrefs.GetInt("Level1Completed"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrickyHighwayLevel"));
		Assert.Equal(30.3f, PlayerPrefs.GetFloat("Level1ST"), 1);
		// The result appears between 104 and 106 frames after the finish, about 3.5 seconds.
		Play.Do("frame 104");
		Assert.DoesNotContain("Next Level", Play.Shown());
		Play.Do("frame 2");
		Assert.StartsWith("Congratulations..!!!!", Hint());
		Play.Do("click Next Level", "frame");
		Assert.Equal("StoreLevelReal", Application.loadedLevelName);
	}

	[Fact]
	public void FinishWithCheckpointsMissedAddsTwentySecondsOnce()
	{
		HowToPlayGui tutorial = Tutorial();
		// Only one of the six checkpoints is hit. So 300 frames (10 s) plus the 20 s penalty give
		// 30 s.
		Play.Do("click Skip", "frame", "frame 300", "trigger Checkpoint1", "trigger GameComplete", "frame 110");
		Assert.Equal(4, tutorial.GameComplete);
		Assert.Equal(30, tutorial.YourTime, 0);
		Assert.Equal(30, PlayerPrefs.GetFloat("Level1YT"), 0);
		Assert.StartsWith("Missed checkpoints\nPenalty : 20 sec\nYour Time :  30", Hint());
	}

	[Fact]
	public void PauseCameraButtonAndSongsWorkAsInARace()
	{
		HowToPlayGui tutorial = Tutorial(("MusicLastPlayed", 2));
		Play.Do("click Skip", "frame", "frame 120");
		Assert.Equal("Song3", Play.Script<HowToPlayAudio>("AudioHandlerV").AAudio.clip.name);
		Play.Do("touch 970 720 began", "frame");
		Assert.Equal("CameraControl.Next view 1", Play.Log.Last(l => l.StartsWith("Camera")));
		Assert.Equal("CameraTextureDown", Play.Script<GUITexture>("CameraH").texture.name);

		// Pausing scales time to 0.0005, and Continue puts it back to 1.
		Play.Do("click II", "frame", "frame");
		Assert.Contains("\nGAME PAUSED..", Play.Shown());
		Assert.Equal(0.0005f, Time.timeScale);
		Play.Do("click Continue", "frame");
		Assert.False(tutorial.paused);
		Assert.Equal(1, Time.timeScale);
	}
}
