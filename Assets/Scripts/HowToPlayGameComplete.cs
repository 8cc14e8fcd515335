/*
 * Goal trigger that tallies pickups through counter and, when entered, sets HowToPlayGui's
 * GameComplete to 2 with at least six collected or to 4 otherwise, playing clip D in both cases.
 */
using UnityEngine;

public class HowToPlayGameComplete : MonoBehaviour {
	private GameObject Main;
	private HowToPlayGui gui; 
	public int counter;
	public AudioClip D;
	private float DVolume;
	AudioSource DAudio;
	
	void  Start () {
		counter=0;
		Main = GameObject.Find("Main");
		gui = Main.GetComponent<HowToPlayGui>(); 
		DVolume=PlayerPrefs.GetFloat("MusicV");
		DAudio = gameObject.AddComponent<AudioSource>();
		DAudio.loop = false;
		DAudio.playOnAwake = false;
		DAudio.clip = D;
		DAudio.volume=DVolume;
	}
	
	
	void  OnTriggerEnter ( Collider other  ){
		if(counter>=6)
		{
			gui.GameComplete=2;
			DAudio.Play();
		}
		else
		{
			gui.GameComplete=4;
			DAudio.Play();
		}
	}
}
