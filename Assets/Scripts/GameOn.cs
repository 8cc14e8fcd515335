/*
 * Shows the white label "Game Center" in fontRetina. The size is 58 at 1024 pixels wide, scaled
 * with width and floored, so 768 wide gives 43.
 */
using UnityEngine;

public class GameOn : MonoBehaviour
{
    public Font fontRetina;

    //Initialization
    private void Start()
    {
        guiText.font = fontRetina;
        guiText.fontSize = Mathf.FloorToInt(58f * Screen.width / 1024f);
        TexturePosition();
    }

    private void TexturePosition()
    {
        guiText.material.color = new Color(1,1,1,1);
        guiText.pixelOffset = new Vector2(Screen.width / 100f * 31.25f, Screen.height / 100f * 95.703125f);
        guiText.text = "Game Center";
    }
}
