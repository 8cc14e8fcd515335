/*
 * Makes this GUI texture a button in the top-right corner. Each touch that begins inside it calls
 * Next() on HowToPlayGui's MainCamera, plays a click and toggles the button texture.
 */
using UnityEngine;

public class CameraH : MonoBehaviour {
	private GameObject Main;
	private HowToPlayGui gui; 
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
	public AudioClip D;
	public float DVolume;
	AudioSource DAudio;
	/// <summary>
	/// Starts even, so the first tap (3) shows MainMenuTextureDown and the next tap (4) shows
	/// MainMenuTexture again.
	/// </summary>
	private int touchCount=2;
	
	void  Start () {

		Main = GameObject.Find("Main");
		gui = Main.GetComponent<HowToPlayGui>(); 
		TexturePosition();

		DVolume=PlayerPrefs.GetFloat("AudioV");
		DAudio = gameObject.AddComponent<AudioSource>();
		DAudio.loop = false;
		DAudio.playOnAwake = false;
		DAudio.clip = D;
		DAudio.volume=DVolume;


		
	}
	
	void  Update () {
		for(int i = 0; i < Input.touchCount; i++){
			Touch touch = Input.GetTouch(i);
			if(touch.phase == TouchPhase.Began)
			{
				if (guiTexture.HitTest(touch.position))
				{
					gui.MainCamera.Next();
					DAudio.Play();
					ChangeTexture();
				}
			}
		}
		
	}
	
	void TexturePosition(){
		
		// Scales with the screen: at 1024x768 the inset starts near 917,667 and is about 108x108
		// pixels.
		guiTexture.pixelInset=new Rect (
			Screen.width-((Screen.width/100f)*10.449219f),
			Screen.height-((Screen.height/100f)*13.151042f),
			((Screen.width/100f)*10.546875f),
			((Screen.height/100f)*14.0625f)
		);
		
	}
	
	void ChangeTexture(){
		touchCount++;
		if(touchCount%2==0){
			guiTexture.texture=MainMenuTexture;
		}
		if(touchCount%2==1){
			guiTexture.texture=MainMenuTextureDown;
		}
	}
	
}
