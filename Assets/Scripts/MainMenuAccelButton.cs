/*
 * A large touch area that saves a control choice while its page is shown. Start hides the texture
 * and adds a click AudioSource. PageA shows the texture and enables touch handling, and PageB
 * hides it and disables handling again, so nothing responds until PageA is called. While enabled,
 * a touch released over the area plays the click and saves ControlSystem 2 and ControllingD 88 to
 * PlayerPrefs.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MainMenuAccelButton : MonoBehaviour 
{
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
	
	private bool working=false;
	private int touchCount = 0;
	
	public AudioClip D;
	
	private float DVolume = 4f;
	private AudioSource DAudio;
	

	public virtual void Start () 
	{
		guiTexture.enabled = true;
		guiTexture.texture=null;
		
		
		DAudio = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		DAudio.loop = false;
		DAudio.playOnAwake = false;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		
		TexturePosition();	
	}
	
	public virtual void PageA()
	{
		guiTexture.enabled = true;
		guiTexture.texture=MainMenuTexture;
		working=true;
	}
	
	public virtual void PageB()
	{
		guiTexture.texture=null;
		working=false;
	}
	
	public virtual void  Update ()
	{	
		if(working)
		{
		foreach (Touch touch in Input.touches) 
		{
		if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			guiTexture.texture=MainMenuTexture;
	
			
		if (touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position))
			guiTexture.texture=MainMenuTextureDown;

		if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
			{
			touchCount++;
			DAudio.Play();
			PlayerPrefs.SetInt("ControlSystem", 2);
			PlayerPrefs.SetInt("ControllingD", 88);
			// Save writes the values to disk at once instead of waiting for the application to
			// quit.
			PlayerPrefs.Save();
			guiTexture.texture=MainMenuTexture;
			}

		}
    }
	}
	public virtual void TexturePosition ()
	{
		Rect inset;
	
		float guiTextureX = 0;
		inset = guiTexture.pixelInset;
		inset.x = guiTextureX;
		guiTexture.pixelInset = inset;
			
		// The area spans the full width. It starts 13% up from the bottom and covers about 74% of
		// the height, so on 768 pixels y is 100 and the height is 570.
		var guiTextureY =(Screen.height) / 100f * 13.020833f;
		inset = guiTexture.pixelInset;
		inset.y = guiTextureY;
		guiTexture.pixelInset = inset;
		
		var guiTextureWidth = Screen.width;
		inset = guiTexture.pixelInset;
		inset.width = guiTextureWidth;
		guiTexture.pixelInset = inset;
		
		var guiTextureHeight = (Screen.height) / 100f * 74.21875f;
		inset = guiTexture.pixelInset;
		inset.height = guiTextureHeight;
		guiTexture.pixelInset = inset;
	}
	
	public virtual void Main (){}
}
