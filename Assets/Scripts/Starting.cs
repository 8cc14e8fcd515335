using UnityEngine;
using System.Collections;

/// <summary>
/// Start countdown and lives of a race level, on "StartTimer". Three seconds after the level
/// starts it lets the Accelerator and the Timer work. The last life lost ends the game.
/// </summary>
public class Starting : MonoBehaviour
{
	GameObject Main;
	EldazaGUI gui;
	GameObject MainA;
	Accelerator Accelerator;
	GameObject MainB;
	Timer Timer;
	public int Lives = 3;

	IEnumerator Start ()
	{
		Main = GameObject.Find("Main");
		gui = Main.GetComponent<EldazaGUI> ();
		MainA = GameObject.Find("Accelerator");
		Accelerator = MainA.GetComponent<Accelerator> ();
		MainB = GameObject.Find("Timer");
		Timer = MainB.GetComponent<Timer> ();

		yield return new WaitForSeconds(3);

		// Nothing else starts the race: input and the race time wait for this.
		Accelerator.working = true;
		Timer.working = true;
	}

	public void LifeLost ()
	{
		Lives--;

		if(Lives <= 0)
		{
			CarDead();
		}
	}

	/// <summary>
	/// Game over at once, whatever lives are left.
	/// </summary>
	public void CarDead ()
	{
		gui.GameComplete = 1;
	}
}
