/*
 * Spins this object about its up and forward axes while StoreCarsLevel loads in the background;
 * the scene switches once loading completes.
 */
using UnityEngine;
using System.Collections;

public class ShakerPerfect : MonoBehaviour
{
	private Vector3 originPosition;
	private Quaternion originRotation;
	private Quaternion temp;
	
	public float speed = 50f;

    private int counter;
	
	void Start()
	{
	    // A zero time scale would make deltaTime zero and freeze the spin.
	    Time.timeScale = 1;
        counter = 0;
       
        StartCoroutine("ShakeLoad");
	}
	
	void Update ()
	{
		// With speed 50, each axis turns 50 degrees per second whatever the frame rate.
		transform.Rotate(Vector3.up, speed*Time.deltaTime);
        transform.Rotate(Vector3.forward, speed*Time.deltaTime);
	}

 	IEnumerator ShakeLoad ()
 	{
	    AsyncOperation async = Application.LoadLevelAsync("StoreCarsLevel");
	    yield return async;
	}

}
