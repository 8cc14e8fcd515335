/*
 * A touch button that opens the platform leaderboard. Start shows the normal texture, adds a click
 * AudioSource and positions the button. Update walks every touch each frame: it plays the click on
 * touch-down and shows the pressed texture while a touch rests on the button. On release it
 * restores the normal texture and calls Social.ShowLeaderboardUI.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class Leaderboard : MonoBehaviour 
{
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
	
	private bool working=true;
	private int touchCount = 0;
	
	public AudioClip D;
	
	private float DVolume = 4f;
	private AudioSource DAudio;
	
	private String temp;
	private float totalTime;
	
	
	public virtual void Start () 
	{
		guiTexture.enabled = true;
		guiTexture.texture=MainMenuTexture;
		
		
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
			
		// Stationary applies only while the finger stays still, so a finger that moves over the
		// button keeps the normal texture.
		if (touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position) && working)
			guiTexture.texture=MainMenuTextureDown;

		if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position) && working)
			{
			touchCount++;
			Social.ShowLeaderboardUI ();
			guiTexture.texture=MainMenuTexture;
			}

		}
    }
	public virtual void TexturePosition ()
	{
		Rect inset;
	
		// On a 1024x768 screen the box sits about 263 pixels from the left and 438 up, and is 497
		// wide and 109 tall. It is centred horizontally, since 25.732422 plus half of 48.535156 is
		// 50.
		var guiTextureX = (Screen.width) / 100f * 25.732422f;
		inset = guiTexture.pixelInset;
		inset.x = guiTextureX;
		guiTexture.pixelInset = inset;
			
		var guiTextureY = (Screen.height) / 100f * 57f;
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
