/*
 * Shows an animated Loading label whose dots change once a second, placed and sized relative to
 * the screen. Start frees unused assets, sets the label and its layout, then starts a one-second
 * timer; each Change updates the text and starts the next timer, so one chain runs for the
 * object's lifetime.
 */
using UnityEngine;
using System.Collections;

public class TextRescale : MonoBehaviour
{
    public Font fontRetina;
	private int dots;
	
    void Start()
    {
    	Resources.UnloadUnusedAssets();
    	// Start shows two dots, so the first Change shows three; the count then cycles 4, 1, 2, 3.
    	dots = 2;
    	guiText.text = "Loading..";
    	
        TexturePosition();
        
		StartCoroutine("playMe");    
        
    }

    IEnumerator playMe ()
    {
        yield return new WaitForSeconds(1);
        Change();
    }

  	void Change ()
	{		
		dots++;
		
		if (dots > 4)
		{
			dots = 1;
		}
		
		switch (dots)
		{
		case 1:
	    	guiText.text = "Loading.";
			break;
			
		case 2:
	    	guiText.text = "Loading..";
			break;
			
		case 3:
	    	guiText.text = "Loading...";
			break;
			
		case 4:
	    	guiText.text = "Loading....";
			break;
			
		default:
	    	guiText.text = "Loading..";
			break;
		}
		
		StartCoroutine("playMe");
	}
    
    void TexturePosition ()
    {
    	// Percent of screen size: on 1024 by 768 this offset is 400 by 100 pixels.
    	guiText.pixelOffset = new Vector2 (Screen.width/100f * 39.0625f, Screen.height/100f * 13.020834f);
    	guiText.font = fontRetina;
    	// 48 at 1024 pixels wide, scaled linearly: 2048 wide gives 96.
    	guiText.fontSize = Mathf.FloorToInt (48f * Screen.width / 1024f);
    }
}
