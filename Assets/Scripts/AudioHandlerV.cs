/*
 * Plays clip D once at the MusicV volume, then, after D's length in seconds, starts a looping song
 * at half that volume. SelectMe picks the song after the one stored under MusicLastPlayed,
 * wrapping from 5 to 1, and stores its choice, so each scene start advances the rotation.
 */
using UnityEngine;
using System.Collections;

public class AudioHandlerV : MonoBehaviour 
{
	public AudioClip D;
	public float DVolume;
	public AudioSource DAudio;
	
	public AudioClip Song1;
	public AudioClip Song2;
	public AudioClip Song3;
	public AudioClip Song4;
	public AudioClip Song5;
	int MusicPlayed;
	
	public float AVolume;
	public AudioSource AAudio;


    public int OnlyOnce = 0;
	
	void Start ()
	{
        OnlyOnce = 0;

        // With the .5 MusicV default, D plays at 0.5 and the song at 0.25.
        DVolume = 1.0f * PlayerPrefs.GetFloat("MusicV");
        	
		AVolume = 0.5f * PlayerPrefs.GetFloat("MusicV");
        
		
		DAudio = gameObject.AddComponent<AudioSource>();
		DAudio.loop = false;
		DAudio.playOnAwake = true;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		DAudio.Play();
		
		AAudio = gameObject.AddComponent<AudioSource>();
		AAudio.loop = true;
		AAudio.playOnAwake = false;
		
		
		SelectMe();
		AAudio.volume = AVolume;
		StartCoroutine("playMe");
		
	
	}
	
	void SelectMe()
	{
		// Without the key, Song1 plays and 1 is stored. With it, the next number is used, so a
		// stored 5 becomes 6 and wraps to 1. Stored values below 0, such as -3 giving -2, reach
		// the default case.
		if(PlayerPrefs.HasKey("MusicLastPlayed"))
		{
			MusicPlayed = PlayerPrefs.GetInt("MusicLastPlayed");
			MusicPlayed++;
			
			if(MusicPlayed > 5)
			{
				MusicPlayed = 1;
			}
			
			switch(MusicPlayed)
				{
					case 1:
						AAudio.clip = Song1;
						PlayerPrefs.SetInt("MusicLastPlayed",1);
						break;
						
					case 2:
						AAudio.clip = Song2;
						PlayerPrefs.SetInt("MusicLastPlayed",2);
						break;
						

					case 3:
						AAudio.clip = Song3;
						PlayerPrefs.SetInt("MusicLastPlayed",3);
						break;

					case 4:
						AAudio.clip = Song4;
						PlayerPrefs.SetInt("MusicLastPlayed",4);
						break;

					case 5:
						AAudio.clip = Song5;
						PlayerPrefs.SetInt("MusicLastPlayed",5);
						break;

					default:
						AAudio.clip = Song1;
						PlayerPrefs.SetInt("MusicLastPlayed",1);
						break;
				}
		}
		else
		{
			PlayerPrefs.SetInt("MusicLastPlayed",1);
			AAudio.clip = Song1;
		}
	}
	IEnumerator playMe()
	{
		yield return new WaitForSeconds(D.length);
		DAudio.Stop();

            OnlyOnce = 0;
        
            if (!AAudio.isPlaying)
            {
                AAudio.Play();
            }
	}
		
}
