/*
 * Shakes this object around a saved position and rotation once a second. A coroutine saves the
 * origin, resets intensity to 0.8 and decay to 0.04, waits a second and restarts itself; Update
 * jitters the transform while intensity is positive, lowering it by decay each frame, so each
 * burst lasts about 20 frames. Start runs the coroutine up to its wait, so the field initializers
 * are replaced before the first Update.
 */
using UnityEngine;
using System.Collections;

public class Shaker : MonoBehaviour
{
	private Vector3 originPosition;
	private Quaternion originRotation;
	
	private float shake_intensity = .8f;
	private float shake_decay = .08f;

	private int counter;
	
	void Start()
	{
	    Time.timeScale = 1;
        counter = 0;
        
        // Either stored value picks the variant that leaves the scene after the second shake;
        // otherwise shaking repeats for as long as the scene runs.
        if (PlayerPrefs.GetInt("LanteNoTrickyHighwayLevelPack") == 88)
        {
			StartCoroutine("ShakeA");
		} else if (PlayerPrefs.GetInt("LanteNoTrickyHighwayPremiumCars") == 44)
        {
			StartCoroutine("ShakeA");
	    } else {
			StartCoroutine("Shake");
		}
	}

	void Update ()
	{
		if (shake_intensity > 0)
		{
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			// Random offsets up to 0.2 of the current intensity are added to each quaternion
			// component, so the wobble fades with the positional shake.
			transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity,shake_intensity) * .2f,
			                      originRotation.y + Random.Range(-shake_intensity,shake_intensity) * .2f,
				  				  originRotation.z + Random.Range(-shake_intensity,shake_intensity) * .2f,
			                      originRotation.w + Random.Range(-shake_intensity,shake_intensity) * .2f);
			shake_intensity -= shake_decay;
		}
	}
	

 	IEnumerator Shake ()
 	{
 	    // Save x, y and z position
        originPosition = transform.position;
        originRotation = transform.rotation;
        shake_intensity = 0.8f;
        shake_decay = 0.04f;
        
        yield return new WaitForSeconds(1);
		counter++;
		StartCoroutine("Shake");
	}
	
 	IEnumerator ShakeA ()
 	{
 	    // Save x, y and z position
        originPosition = transform.position;
        originRotation = transform.rotation;
        shake_intensity = 0.8f;
        shake_decay = 0.04f;
        
        yield return new WaitForSeconds(1);
        counter++;
        
        // Reached about two seconds in, after the second wait; the menu music object is removed so
        // it does not carry into the next scene.
        if (counter >= 2)
        {
	        Destroy(GameObject.FindGameObjectWithTag("MenuMusic"));
            Application.LoadLevel ("LoadingReal");
        }
        
		StartCoroutine("ShakeA");
	}
	
}
