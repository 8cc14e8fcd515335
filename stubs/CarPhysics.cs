// Stand-in for the bought vehicle-physics asset (cars, their cameras and sound): it holds the
// inputs the game's scripts write and answers what they read. There is no driving physics: a car
// moves only when the start or a test moves it.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public float steerInput;
	public float motorInput;
	public float brakeInput;
	public float handbrakeInput;
	public int gearInput;
	public bool readUserInput;

	public string getGear() { return gearInput > 0 ? "D" : gearInput < 0 ? "R" : "N"; }

	/// <summary>Sets the car upright where it is.</summary>
	public void FlipCar()
	{
		transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
		PlayerLoop.Log("CarControl.FlipCar " + name);
	}
}

public class CarSettings : MonoBehaviour
{
	public bool bypassABS;
}

public class CarCameras : MonoBehaviour
{
	public bool showFixedCams;
	public Transform CameraLookAtPoint;
}

public class CarSound : MonoBehaviour
{
	public int currentGear;
	public bool pausedMe;

	public void PausedV() { PlayerLoop.Log("CarSound.PausedV " + pausedMe); }
}

public class CarDamage : MonoBehaviour
{
	public void DoBounce() { PlayerLoop.Log("CarDamage.DoBounce " + name); }
}

public class CarTelemetry : MonoBehaviour
{
	public CarControl Target;
}

public class CameraControl : MonoBehaviour
{
	public Transform Target;
	public Transform Target2;
	int view;

	public void Next()
	{
		view++;
		PlayerLoop.Log("CameraControl.Next view " + view);
	}
}
