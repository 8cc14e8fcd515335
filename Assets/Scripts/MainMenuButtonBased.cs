/*
 * A full-width touch button that only reacts while its page is shown. PageA assigns the normal
 * texture and enables touch handling. PageB clears the texture and disables it. While it is
 * active, Update checks every touch each frame and shows the pressed texture while a finger rests
 * on the button. When a touch ends over it, Update plays a click, stores ControlSystem 0 and a
 * second preference, and saves PlayerPrefs. SelectControls calls PageA and PageB by SendMessage,
 * so the button stays blank and inert until then.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MainMenuButtonBased : MonoBehaviour {
    /// <summary>
    /// Gates Update and is changed only by PageA and PageB.
    /// </summary>
    private bool working;
    private int touchCount;
    public Texture2D MainMenuTexture;
    public Texture2D MainMenuTextureDown;
    public AudioClip D;
    private float DVolume;
    private AudioSource DAudio;
    public MainMenuButtonBased() {
        DVolume = 4.0f;
    }
    public virtual void Start () {
        guiTexture.enabled = true;
        guiTexture.texture = null;
        // Update plays this source, so Start must run before the first release over the button.
        DAudio=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
        DAudio.loop = false;
        DAudio.playOnAwake = false;
        DAudio.clip = D;
        DAudio.volume = DVolume;
        TexturePosition();
    }
    public virtual void PageA () {
        guiTexture.texture = MainMenuTexture;
        working = true;
    }
    public virtual void PageB () {
        guiTexture.texture = null;
        working = false;
    }
    public virtual void Update () {
        if (working) {
            for (int i = 0 ; i<Input.touchCount ; i++) {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began) {
                    if (guiTexture.HitTest (touch.position)) {
                        guiTexture.texture = MainMenuTexture;
                    }
                }
                // Only the Stationary phase switches to the down texture, so a finger that moves
                // over the button keeps the normal texture.
                if (touch.phase == TouchPhase.Stationary){
                    if (guiTexture.HitTest (touch.position)) {
                        guiTexture.texture = MainMenuTextureDown;
                    }
                }
                if (touch.phase == TouchPhase.Ended) {
                    if (guiTexture.HitTest (touch.position)) {
                        // A touch that ends outside the button does nothing, which lets the user
                        // cancel a press by sliding off.
                        touchCount++;
                        DAudio.Play();
                        PlayerPrefs.SetInt ("ControlSystem",0);
                        PlayerPrefs.SetInt ("Controll"+"ing"+"D", 88);
                        PlayerPrefs.Save();
                        guiTexture.texture = MainMenuTexture;
                    }
                }
            }
        }
    }
    public virtual void TexturePosition () {
        float x = 0;
        Rect inset = guiTexture.pixelInset;
        inset.x = x;
        // On a 768-pixel-high screen, y is 768/100*13.020833 ≈ 100 and height is 768/100*74.21875
        // = 570, so the button spans roughly pixels 100 to 670 vertically.
        inset.y = Screen.height/100f*13.020833f;
        inset.width = Screen.width;
        inset.height = Screen.height/100f*74.21875f;
        guiTexture.pixelInset = inset;
    }
}
