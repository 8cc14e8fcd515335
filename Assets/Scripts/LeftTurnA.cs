using UnityEngine;

/// <summary>
/// Left turn button image. Accelerator and AcceleratorH call Up and Down on it.
/// </summary>
public class LeftTurnA : MonoBehaviour
{

    public Texture2D MainMenuTexture;
    public Texture2D MainMenuTextureDown;

    void Start()
    {
        // Only the five-zone layout (ControlSystem 0) has turn buttons. This one covers the left
        // turn zone, below 13.67% of the width.
        if (PlayerPrefs.GetInt("ControlSystem") == 0)
        {
            guiTexture.pixelInset = new Rect(Screen.width / 100f * 0.7815f, Screen.height / 100f * 1.3020834f, Screen.width / 100f * 12.890375f, Screen.height / 100f * 13.8025f);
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
