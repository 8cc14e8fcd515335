using UnityEngine;

/// <summary>
/// Right turn button image. Accelerator and AcceleratorH call Up and Down on it.
/// </summary>
public class RightTurnA : MonoBehaviour
{

    public Texture2D MainMenuTexture;
    public Texture2D MainMenuTextureDown;

    void Start()
    {
        // Only the five-zone layout (ControlSystem 0) has turn buttons. This one covers the right
        // turn zone, from 13.67% to 29.30% of the width.
        if (PlayerPrefs.GetInt("ControlSystem") == 0)
        {
            guiTexture.pixelInset = new Rect(Screen.width / 100f * 13.671875f, Screen.height / 100f * 1.3020834f, Screen.width / 100f * 15.625f, Screen.height / 100f * 13.8025f);
            guiTexture.enabled = true;
        }
        else
        {
            guiTexture.enabled = false;
        }

        guiTexture.texture = MainMenuTexture;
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
