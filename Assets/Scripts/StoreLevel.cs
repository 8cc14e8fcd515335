/*
 * Shows a fixed column of level buttons in a scroll view, each loading its scene directly, and a
 * Continue button that builds a level name from hSliderValue and loads the Menu scene. Start picks
 * the skin, reads saved settings and adds the click sound source that OnGUI's Continue button
 * plays, so it must run first.
 */
using UnityEngine;

    public class StoreLevel : MonoBehaviour {
	   
	  	private  GUISkin Guisk;
	  	public GUISkin GuiskNormal;
	  	public GUISkin GuiskRetina;
	  	
	   public int hSliderValue = 1;
	   public float MusicV=1f;
	   public float AudioV=1f;
	   
	   public string level;
	   public string[] LevelNumbers;
	   public  Vector2 scrollPosition = Vector2.zero;
	  	public  AudioClip D;
	  	private float DVolume=1;
		private AudioSource DAudio;
	  		
   		public virtual void Start (){
		// Screens under 960 pixels wide get GuiskNormal; all others get GuiskRetina.
		if (!(Screen.width >= 960))
			Guisk = GuiskNormal;
		else
			Guisk = GuiskRetina;
			
		
	Time.timeScale =1;
	// hSliderValue takes the stored LevelSelected when that key exists, and otherwise keeps its
	// Inspector value.
	if (PlayerPrefs.HasKey("LevelSelected")){
		hSliderValue = PlayerPrefs.GetInt("LevelSelected");
	}
	
	if (PlayerPrefs.HasKey("MusicV")){
		MusicV = PlayerPrefs.GetFloat("MusicV");
	}
	
	if (PlayerPrefs.HasKey("AudioV")){
	    AudioV = PlayerPrefs.GetFloat("AudioV");
		DVolume = PlayerPrefs.GetFloat("AudioV");
	}
	 DAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
    DAudio.loop = false;
    DAudio.playOnAwake = false;
    DAudio.clip = D;
    DAudio.volume= DVolume;
		
	   }
		
		
	   	public virtual void OnGUI ()
	   	{
 GUI.skin = Guisk;

	   	if (GUI.Button(new Rect(Screen.width * 0.7f,Screen.height * 0.8f,Screen.width * 0.28f,Screen.height * 0.12f), "Continue"))
	   	{
		    	DAudio.Play();
        		GetMyLevel();
        		Application.LoadLevel("Menu");	    		

	   	}
		  
		   		
	    // The content is twice the screen height inside a viewport 0.9 of the height, so the list
	    // scrolls. Button positions step in multiples of 0.12 of the screen height.
	    scrollPosition = GUI.BeginScrollView(new Rect(0,Screen.height * 0.1f,Screen.width * 0.4f, Screen.height * 0.9f), scrollPosition, new Rect(0, 0, Screen.width * 0.35f, Screen.height * 2));
	    	
	    	if (GUI.Button (new Rect (0,0,Screen.height * 0.12f * 1.5f, Screen.height * 0.12f), "Level02")) {
				Application.LoadLevel("Level02");
			   	}
	   		if (GUI.Button(new Rect(0,Screen.height * 0.12f * 2.5f,Screen.width * 0.28f,Screen.height * 0.12f), "Level03")) {
				Application.LoadLevel("Level03");
			   	}
			  	if (GUI.Button(new Rect(0,Screen.height * 0.12f * 3.5f,Screen.width * 0.28f,Screen.height * 0.12f), "level04")) {
				Application.LoadLevel("Level04");
			   	}
		   		if (GUI.Button(new Rect(0,Screen.height * 0.12f * 4.5f,Screen.width * 0.28f,Screen.height * 0.12f), "level05")) {
				Application.LoadLevel("Level05");
			   	}		   		
	   		
	   	GUI.EndScrollView ();
	   	
	}		
	   	
	   	public virtual void GetMyLevel ()
	   	{
	        	// Pads one-digit numbers: 7 gives Level07 and 12 gives Level12. The name is only
	        	// stored in level and logged.
	        	if (hSliderValue < 10) {
		   			level = "Level0" + hSliderValue;
	   			}
	        	else {
		   			level = "Level" + hSliderValue;	   			        	
	   			}           	
	        	Debug.Log(level);
	   }
}
