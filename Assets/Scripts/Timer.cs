using UnityEngine;

/// <summary>
/// Race clock on "Timer". While working it adds the frame time to the race time and writes it to
/// the EldazaGUI on "Main". Past TimeLimit it ends the race with the time-out state 14.
/// </summary>
public class Timer : MonoBehaviour
{
	GameObject Main;
	EldazaGUI gui;
	public bool working;
	public float TimeLimit = 300;
	float RaceTime;
	bool wasWorking;

	void Start ()
	{
		Main = GameObject.Find("Main");
		gui = Main.GetComponent<EldazaGUI> ();

		// The clock waits for Starting to set working at the end of the countdown.
		working = false;
		RaceTime = 0;
	}

	void Update ()
	{
		if(working)
		{
			RaceTime += Time.deltaTime;
			gui.YourTime = RaceTime;
			gui.YourTimeString = "Time :  " + RaceTime.ToString();

			if(RaceTime > TimeLimit)
			{
				gui.GameComplete = 14;
			}
		}
	}

	/// <summary>
	/// Pause keeps whether the clock was running, so NotPaused gives back only what it took.
	/// </summary>
	public void PausedForGood()
	{
		wasWorking = working;
		working = false;
	}

	public void NotPaused()
	{
		working = wasWorking;
	}
}
