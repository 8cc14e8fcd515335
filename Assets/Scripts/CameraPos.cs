/*
 * For each touch that begins inside this button's rect, it plays a click, calls Next on
 * gui.MainCamera and toggles between the two images. The click's volume comes from the AudioV
 * pref.
 */
using UnityEngine;

/// <summary>
/// Button that switches camera on the EldazaGUI on "Main". Each press plays a click and flips the
/// button image.
/// </summary>
public class CameraPos : MonoBehaviour 
{
	GameObject Main;
	EldazaGUI gui;
	
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
	
	/// <summary>
	/// Press counter, separate from Input.touchCount. It starts even, so the first press makes it 3
	/// and shows the pressed image, and the second makes it 4 and restores the normal image.
	/// </summary>
	int touchCount = 2;

	public AudioClip D;
    public float DVolume;
    private AudioSource DAudio;
	
	void Start ()
	{
		Main = GameObject.Find("Main");
		gui = Main.GetComponent<EldazaGUI> ();
		
		TexturePosition();

        DVolume = PlayerPrefs.GetFloat("AudioV");
		
        DAudio = gameObject.AddComponent<AudioSource>();
        DAudio.loop = false;
        DAudio.playOnAwake = false;
        DAudio.clip = D;
        DAudio.volume = DVolume;
		
	}
	
	void Update ()
	{
		for(int i=0;i<Input.touchCount;i++)
		{
			Touch touch = Input.GetTouch(i);
			
			// Several touches beginning on the button in one frame each count as a separate press.
			if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				gui.MainCamera.Next();
				DAudio.Play();
				ChangeTexture();
			}
		}
	}
	
	void TexturePosition()
	{
		// At 1024x768 the rect is x 917, y 667, 108 by 108, in the top-right corner.
		guiTexture.pixelInset = new Rect(Screen.width-Screen.width/100f*10.449219f, Screen.height-Screen.height/100f*13.151042f, Screen.width/100f*10.546875f, Screen.height/100f*14.0625f);
		
	}
	
	void ChangeTexture()
	{
		touchCount++;
		
		if(touchCount % 2 == 0)
		{
			guiTexture.texture = MainMenuTexture;
		}
		
		if(touchCount % 2 == 1)
		{
			guiTexture.texture = MainMenuTextureDown;
		}
	}

	

}
