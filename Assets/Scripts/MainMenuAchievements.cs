/*
 * A main-menu touch button that also starts the menu's music. Start destroys any object tagged
 * MenuMusic and reads the saved music and effects volumes, each defaulting to 1. It then adds a
 * looping music AudioSource and a one-shot click AudioSource before positioning the button. Update
 * plays the click on touch-down over the button, shows the pressed texture while a finger rests on
 * it and restores the normal texture on release.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class MainMenuAchievements : MonoBehaviour 
{
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
	
	private bool working=true;
	private int touchCount = 0;
	
	 public float MusicV=1f;
	 public AudioClip D;
	 public AudioClip A;
	 private float DVolume = 4f;
	 private AudioSource DAudio;
	 private AudioSource AMusic;
	
	private String temp;
	private float totalTime;
	
	public virtual void Start () 
	{
		// Once the tagged object is destroyed, a later visit to a scene whose Awake checks for
		// that tag will spawn a fresh copy, because it instantiates only when none is found.
		if(GameObject.FindGameObjectWithTag("MenuMusic"))
		Destroy(GameObject.FindGameObjectWithTag("MenuMusic"));
		
		
		guiTexture.enabled = true;
		guiTexture.texture=MainMenuTexture;
		
			if(PlayerPrefs.HasKey("MusicV"))
			{
			MusicV=PlayerPrefs.GetFloat("MusicV");
			}
			else
			{
			MusicV=1f;
			}
		
		if(PlayerPrefs.HasKey("AudioV"))
			{
			DVolume=PlayerPrefs.GetFloat("AudioV");
			}
			else
			{
			DVolume=1f;
			}
		
		AMusic = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		AMusic.loop = true;
		AMusic.playOnAwake = true;
		AMusic.clip = A;
		AMusic.volume = MusicV;
		AMusic.Play();
		
		DAudio = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		DAudio.loop = false;
		DAudio.playOnAwake = false;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		
		TexturePosition();	
	}
	
	public virtual void  Update ()
	{	
		foreach (Touch touch in Input.touches) 
		{
		if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position) && working)
			{
			guiTexture.texture=MainMenuTexture;
			DAudio.Play();
			}
			
		if (touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position) && working)
			guiTexture.texture=MainMenuTextureDown;

		if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position) && working)
			{
			touchCount++;
			guiTexture.texture=MainMenuTexture;
			}

		}
    }
	public virtual void TexturePosition ()
	{
		Rect inset;
	
		// The x position and size match the leaderboard button; only the height differs. On 768
		// pixels y is about 223, against that button's 438.
		var guiTextureX = (Screen.width) / 100f * 25.732422f;
		inset = guiTexture.pixelInset;
		inset.x = guiTextureX;
		guiTexture.pixelInset = inset;
			
		var guiTextureY = (Screen.height) / 100f * 29f;
		inset = guiTexture.pixelInset;
		inset.y = guiTextureY;
		guiTexture.pixelInset = inset;
		
		var guiTextureWidth = (Screen.width) / 100f * 48.535156f;
		inset = guiTexture.pixelInset;
		inset.width = guiTextureWidth;
		guiTexture.pixelInset = inset;
		
		var guiTextureHeight = (Screen.height) / 100f * 14.192708f;
		inset = guiTexture.pixelInset;
		inset.height = guiTextureHeight;
		guiTexture.pixelInset = inset;
	}
	
	public virtual void Main (){}
}
