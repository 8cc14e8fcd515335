/*
 * When any collider enters this trigger, it marks the level finished on Main's EldazaGUI, stops
 * the timer and plays a clip at the saved MusicV volume.
 */
using UnityEngine;

public class GameCompleteFlag : MonoBehaviour
{
    GameObject Main;
    EldazaGUI gui;
    
	GameObject MainB;
    Timer Timer;
	
	public AudioClip D;
	float DVolume;
	AudioSource DAudio;
	
    // Use this for initialization
    void Start()
    {
	
		Main = GameObject.Find("Main");
        gui = Main.GetComponent<EldazaGUI>();
		
		MainB = GameObject.Find("Timer");
        Timer = MainB.GetComponent<Timer>();
		
		DVolume = PlayerPrefs.GetFloat("MusicV");
		
		DAudio = gameObject.AddComponent<AudioSource>();
		
		DAudio.loop = false;
		DAudio.playOnAwake = false;
		DAudio.clip = D;
		DAudio.volume = DVolume;

    }

    void OnTriggerEnter(Collider other)
    {
        gui.GameComplete = 2;
        Timer.working = false;
		DAudio.Play();
    }
	
	/// <summary>
	/// Both branches stop the clip, so losing or regaining pause or focus always silences it.
	/// </summary>
	void OnApplicationPause(bool pause) {
    	if (pause) {
			if(DAudio){DAudio.Stop();}
        } else {
			if(DAudio){DAudio.Stop();}
        }
    }
	
	void OnApplicationFocus(bool focus) {
    	if (focus) {
			if(DAudio){DAudio.Stop();}
        } else {
			if(DAudio){DAudio.Stop();}
        }
    }
}
