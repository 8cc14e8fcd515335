/*
 * A corner close button that behaves like the back button. Start sets the normal texture, adds a
 * click AudioSource and places the button. Update swaps to the pressed texture when a touch begins
 * on the button. When a touch ends on it, Update restores the texture, plays the click and loads
 * MenuReal.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class CloseButton : MonoBehaviour 
{
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
	
	public AudioClip D;
	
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
	
		// Setting x to the screen width minus the button's own width puts the button flush with
		// the right edge. On 1024 pixels the width is 82 and x is 942.
		var guiTextureX = Screen.width-(Screen.width) / 100f * 8.0078125f;
		inset = guiTexture.pixelInset;
		inset.x = guiTextureX;
		guiTexture.pixelInset = inset;
			
		// Screen-space insets count y upward from the bottom, so this puts the button against the
		// top edge. On 768 pixels the height is 82 and y is 686.
		var guiTextureY = Screen.height-(Screen.height) / 100f * 10.677083f;
		inset = guiTexture.pixelInset;
		inset.y = guiTextureY;
		guiTexture.pixelInset = inset;
		
		var guiTextureWidth = (Screen.width) / 100f * 8.0078125f;
		inset = guiTexture.pixelInset;
		inset.width = guiTextureWidth;
		guiTexture.pixelInset = inset;
		
		var guiTextureHeight = (Screen.height) / 100f * 10.677083f;
		inset = guiTexture.pixelInset;
		inset.height = guiTextureHeight;
		guiTexture.pixelInset = inset;
	}
	
	public virtual void Main (){}
}
