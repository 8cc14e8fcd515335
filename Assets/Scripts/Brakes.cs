/*
 * Shows the brake image and swaps it between released and pressed when Up and Down are called by
 * the accelerator components. ControlSystem 0 places it beside the throttle; at 1024x768 that is x
 * 770, y 10, 100 by 106. Any other value puts it at the lower-left corner, at x 8, y 8.
 */
using UnityEngine;

public class Brakes : MonoBehaviour
{

    public Texture2D MainMenuTexture;
    public Texture2D MainMenuTextureDown;

    void Start()
    {
        if (PlayerPrefs.GetInt("ControlSystem") == 0)
        {
            TexturePositionA();
        }
        else
        {
            TexturePosition();
        }

        guiTexture.enabled = true;
        guiTexture.texture = MainMenuTexture;
       
    }

    void TexturePositionA()
    {
        guiTexture.pixelInset = new Rect(Screen.width / 100f * 75.19531f, Screen.height / 100f * 1.3020834f, Screen.width / 100f * 9.766f, Screen.height / 100f * 13.8025f);
    }
    void TexturePosition()
    {
        guiTexture.pixelInset = new Rect(Screen.width / 100f * 0.7815f, Screen.height / 100f * 1.0417f, Screen.width / 100f * 9.766f, Screen.height / 100f * 13.8025f);
    }

    
    public void Up()
    {
        guiTexture.texture = MainMenuTexture;
    }
	
	public void Down()
	{
		guiTexture.texture = MainMenuTextureDown;
    }
	
}
