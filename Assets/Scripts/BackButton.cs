/*
 * A touch button, drawn as a GUITexture, that returns to the MenuReal scene. Start shows the
 * normal texture, adds a one-shot AudioSource for the click clip and sizes the button from screen
 * percentages. Update then checks every touch each frame. It swaps to the pressed texture on
 * touch-down and loads the scene when a touch ends over the button.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class BackButton : MonoBehaviour 
{
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
	
	public AudioClip D;
	
	/// <summary>
	/// Unity clamps AudioSource.volume to the 0 to 1 range, so 4 plays at full volume.
	/// </summary>
	private float DVolume = 4f;
	private AudioSource DAudio;

	private bool working=false;
	
	
	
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
		if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
		    {
			guiTexture.texture=MainMenuTextureDown;
			DAudio.Play();
			// The scene loads when the touch ends on the button, below, so the click is heard
			// while the button is held.
			}
		
		
		if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
			{
			guiTexture.texture=MainMenuTexture;
			DAudio.Play();
			Application.LoadLevel("MenuReal");
			}

		}
    }
	
	public virtual void TexturePosition ()
	{
		Rect inset;
	
		// Insets are in pixels. On a 1024-wide screen x is about 377.5 and width about 269. Since
		// 36.865234 plus half of 26.269531 is 50, the button is centred horizontally on any width.
		float guiTextureX = (Screen.width) / 100f * 36.865234f;
		// pixelInset hands back a copy of a Rect struct, so each field is changed on a local and
		// then written back.
		inset = guiTexture.pixelInset;
		inset.x = guiTextureX;
		guiTexture.pixelInset = inset;
			
		var guiTextureY = (Screen.height) / 100f * 5f;
		inset = guiTexture.pixelInset;
		inset.y = guiTextureY;
		guiTexture.pixelInset = inset;
		
		var guiTextureWidth = (Screen.width) / 100f * 26.269531f;
		inset = guiTexture.pixelInset;
		inset.width = guiTextureWidth;
		guiTexture.pixelInset = inset;
		
		var guiTextureHeight = (Screen.height) / 100f * 11.067708f;
		inset = guiTexture.pixelInset;
		inset.height = guiTextureHeight;
		guiTexture.pixelInset = inset;
	}
	
	public virtual void Main (){}
}
