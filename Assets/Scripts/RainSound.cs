/*
 * Loops clip D from an AudioSource added at start, at 70% of the stored AudioV setting, so 0.5
 * plays at 0.35 and a missing key gives silence.
 */
using UnityEngine;

public class RainSound : MonoBehaviour
{
	public AudioClip D;
	public AudioSource DAudio;
	private float DVolume = 1;
	
    void Start()
    {
    	DVolume = 0.7f * PlayerPrefs.GetFloat ("AudioV");
		DAudio = gameObject.AddComponent < AudioSource > ();
        DAudio.loop = true;
		DAudio.playOnAwake = false;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		DAudio.Play();
    }

}
