/*
 * At Start, stretches this object's GUITexture over the whole screen by setting the inset to
 * origin 0,0 with the current screen width and height, so the background fills any resolution.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GameCenterBG : MonoBehaviour 
{
	public virtual void Start () 
	{
	
		TexturePosition();	
	}
	
	public virtual void TexturePosition ()
	{
		Rect inset;
	
	var guiTextureX = 0;
		inset = guiTexture.pixelInset;
		inset.x = guiTextureX;
		guiTexture.pixelInset = inset;
			
		var guiTextureY = 0;
		inset = guiTexture.pixelInset;
		inset.y = guiTextureY;
		guiTexture.pixelInset = inset;
		
		var guiTextureWidth = Screen.width;
		inset = guiTexture.pixelInset;
		inset.width = guiTextureWidth;
		guiTexture.pixelInset = inset;
		
		var guiTextureHeight = Screen.height;
		inset = guiTexture.pixelInset;
		inset.height = guiTextureHeight;
		guiTexture.pixelInset = inset;
	}
	public virtual void Main (){}
}
