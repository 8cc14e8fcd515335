using UnityEngine;

/// <summary>
/// Clock of the how-to-play level. While working it adds the frame time to the time of the
/// HowToPlayGui on "Main". It has no time limit.
/// </summary>
public class HowToPlayTimer : MonoBehaviour
{
	GameObject Main;
	HowToPlayGui m_Car;
	public bool working;
	float RaceTime;

	void Start ()
	{
		Main = GameObject.Find("Main");
		m_Car = Main.GetComponent<HowToPlayGui> ();

		// The hints' Close or Skip sets working.
		working = false;
		RaceTime = 0;
	}

	void Update ()
	{
		if(working)
		{
			RaceTime += Time.deltaTime;
			m_Car.YourTime = RaceTime;
			m_Car.YourTimeString = "Time :  " + RaceTime.ToString();
		}
	}
}
