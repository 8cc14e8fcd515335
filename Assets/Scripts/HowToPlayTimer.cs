using UnityEngine;

/// <summary>
/// Clock of the how-to-play level. While working it adds the frame time to the time of the
/// HowToPlayGui on "Main". It has no time limit.
/// </summary>
public class HowToPlayTimer : MonoBehaviour
{
	GameObject Main;
	HowToPlayGui gui;
	public bool working;
	float RaceTime;

	void Start ()
	{
		Main = GameObject.Find("Main");
		gui = Main.GetComponent<HowToPlayGui> ();

		// The hints' Close or Skip sets working.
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
		}
	}
}
