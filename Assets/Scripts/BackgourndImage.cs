/*
 * Awake spawns the menu music prefab only when no object tagged MenuMusic is found, so reloading
 * the scene does not add a second copy. TexturePosition stretches the GUITexture's inset over the
 * full screen.
 */
using UnityEngine;
using System;



[System.Serializable]
public class BackgourndImage : MonoBehaviour 
{
	public GameObject MenuMusicPrefab;
	
    public virtual void Awake(){
		if(GameObject.FindGameObjectWithTag("MenuMusic")==null)
		{
		Instantiate(MenuMusicPrefab, transform.position, transform.rotation);
		}
	}
	
	public virtual void Start () 
	{
	}
	
	public virtual void TexturePosition ()
	{
		Rect inset;
	
	float guiTextureX = 0;
		// pixelInset returns a Rect struct by value, so editing the local alone would change
		// nothing on screen.
		inset = guiTexture.pixelInset;
		inset.x = guiTextureX;
		guiTexture.pixelInset = inset;
			
		float guiTextureY = 0;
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
	
	
	public virtual void Main(){}
}
