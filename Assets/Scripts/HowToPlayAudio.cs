/*
 * Plays clip D once at start, then after D's length stops it and loops a background song picked by
 * rotating through five clips, with the last pick saved in PlayerPrefs so each run of Start moves
 * one song on.
 */
using UnityEngine;
using System.Collections;

public class HowToPlayAudio : MonoBehaviour {
	
	public AudioClip D;
	public float DVolume;
	public AudioSource DAudio;
	
	
	public AudioClip Song1;
	public AudioClip Song2;
	public AudioClip Song3;
	public AudioClip Song4;
	public AudioClip Song5;
	
	private int MusicPlayed; 
	
	public float AVolume;
	public AudioSource AAudio;
	public int OnlyOnce;

	void Start () {
		OnlyOnce = 0; 

		// D plays at the full MusicV preference and songs at half of it.
		DVolume=1f/1*PlayerPrefs.GetFloat("MusicV");
		AVolume=1f/2*PlayerPrefs.GetFloat("MusicV");

		//this is Done audio player
		DAudio = gameObject.AddComponent<AudioSource>();
		DAudio.loop = false;
		DAudio.playOnAwake = true;
		DAudio.clip = D;
		DAudio.volume=DVolume;
		DAudio.Play();
		
		AAudio = gameObject.AddComponent<AudioSource>();
		
		AAudio.loop = true;
		AAudio.playOnAwake = false;
		
		SelectMe();
		AAudio.volume=AVolume;
		
		StartCoroutine ( "playMe" );
		
		
		
	}
	
	void SelectMe(){
		//if last played is stored play the next song, else play song1 and store 1
		if (PlayerPrefs.HasKey("MusicLastPlayed"))
		{
			MusicPlayed=PlayerPrefs.GetInt("MusicLastPlayed");
			
			MusicPlayed++;
			
			// Wraps after the fifth song: a stored 5 becomes 6 and resets to 1.
			if(MusicPlayed>5)
			{
				MusicPlayed=1;
			}
			
			switch(MusicPlayed)
			{
				case 1:
					AAudio.clip=Song1;
					PlayerPrefs.SetInt("MusicLastPlayed" , 1);
					break;
				case 2: 
					AAudio.clip=Song2;
					PlayerPrefs.SetInt("MusicLastPlayed" , 2);
					break;
				case 3:
					AAudio.clip=Song3;
					PlayerPrefs.SetInt("MusicLastPlayed" , 3);
					break;
				case 4:
					AAudio.clip=Song4;
					PlayerPrefs.SetInt("MusicLastPlayed" , 4);
					break;
				case 5:
					AAudio.clip=Song5;
					PlayerPrefs.SetInt("MusicLastPlayed" , 5);
					break;
				// Reached only for stored values below zero, which fall back to Song1.
				default: 
					AAudio.clip=Song1;
					PlayerPrefs.SetInt("MusicLastPlayed" , 1);
					break;
				
			}
		}
		else
		{
			PlayerPrefs.SetInt("MusicLastPlayed" , 1);
			AAudio.clip=Song1;
		}
	}
	
	
	IEnumerator playMe () {
		// The song waits for D's full length; the isPlaying check keeps an already playing song
		// from restarting.
		yield return new WaitForSeconds (D.length);
		DAudio.Stop();
		OnlyOnce = 0; 
		if (!AAudio.isPlaying) {
			AAudio.Play ();
			
		}
	}
}
