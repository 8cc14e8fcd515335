/*
 * Draws a paged IMGUI main menu, where the integer Page picks which screen OnGUI draws each frame
 * and buttons change Page to move between the title, options, audio, controls, graphics,
 * game-service and two control-scheme preview screens. Start loads steering sensitivity and volume
 * settings from PlayerPrefs, picks a GUI skin by screen width, creates the click AudioSource and
 * finds the menu music object; OnGUI relies on all of these. Slider values live in fields until
 * SaveAll writes them back, which most navigation buttons do before leaving a screen. The chosen
 * control scheme is stored under the ControlSystem key and shown in the select-button captions by
 * congrats. The game-service coroutines sign in, submit a summed time score and unlock
 * achievements from saved level flags before showing a service screen.
 */
using UnityEngine;
using System.Collections;

	[System.Serializable]
public class EldazaMainSelectorScene : MonoBehaviour
{
		/// <summary>
		/// Skin OnGUI actually applies; Start sets it once from one of the two public skins.
		/// </summary>
		private  GUISkin Guisk;
		public  GUISkin GuiskNormal ;
		public  GUISkin GuiskRetina;
	
		/// <summary>
		/// Steering sensitivity, saved under the Accelerometer key. Its slider runs from 0.1 to 2.0
		/// and its label shows the value times 50, so the 0.4 default reads as 20.
		/// </summary>
		public  float  hSliderValue = 0.25f;
		public  float MusicV =1f;
		public  float AudioV = 1f;

		public  int CarSel = 1;
		/// <summary>
		/// Screen drawn by OnGUI: 1 title, 2 options, 3 audio, 4 controls, 5 graphics, 7 game
		/// services, 8 and 9 the two control-scheme screens. Any other value draws nothing.
		/// </summary>
		public  int Page = 1;

		/// <summary>
		/// Captions of the select buttons on pages 8 and 9; congrats sets one of them to "Selected"
		/// to mark the stored control scheme.
		/// </summary>
		private  string sel="Select";
    	private  string selA="Select";

 

		
	
		/// <summary>
		/// Float position of the graphics slider. Start seeds it from the active quality level, and
		/// SaveAll stores it truncated to an int under the AntiAliasing key.
		/// </summary>
		private  float qualityLevel;
		private  string graphicsV;
 
	public  AudioClip D;
	/// <summary>
	/// Click-sound volume, read once in Start from the saved sound volume; moving the sound slider
	/// later changes AudioV but not the click volume.
	/// </summary>
	private  float DVolume = 1f;
	private  AudioSource DAudio;
 
 	private  GameObject MainA;

	private MenuMusicDestroyer menuMusic ;

	private string temp;
 
	private float totalTime ;
	private bool iTunes;
	private bool StartA;
	private bool StartB;
	private bool StartC;
	private bool StartD;
	private bool StartE;
	int popup = 1;

	float A;		float B;		float C;
	float D1;		float E1;		float Q1;
	float G1;		float H1;		
	float E2;		float Q2;
	float G2;		float H2;

	Rect windowRect ;

	public  GameObject AccelButton;
	public GameObject ButtonBased;
 
		
	
		public  float  warLabelFontSize = 40;
 
		public void Start () {
			// WaitForSeconds in the game-service coroutines counts scaled time, so with a time
			// scale of 0 they would never resume.
			Time.timeScale=1;
		

			// Screens 960 pixels wide or more get the retina skin; 959 and below get the normal
			// one.
			if (Screen.width >= 960)
		
			{
			Guisk = GuiskRetina;
			} 
	
			else
			{
			Guisk = GuiskNormal;
			}	

			// Caches rects sized from the screen at startup.
			TexturePos();

			if(PlayerPrefs.HasKey("Accelerometer"))
			{

				hSliderValue =	PlayerPrefs.GetFloat("Accelerometer");
			} 
			else
			{
			
				hSliderValue = 0.4f;
					
			}



			



			if(PlayerPrefs.HasKey("MusicV"))
			{
				MusicV =	PlayerPrefs.GetFloat("MusicV");
			} 

			else
			{
				MusicV = 1f;
			}


			if(PlayerPrefs.HasKey("AudioV"))
			{
				AudioV =	PlayerPrefs.GetFloat("AudioV");
				// The click sound takes the saved sound volume as its own.
				DVolume =	PlayerPrefs.GetFloat("AudioV");
		
			} 

			else
			{
				AudioV = 1f;
				DVolume = 1f;
			}



		




			// Created in code rather than set up in the editor; every button press in OnGUI plays
			// it.
			DAudio = 	gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
			DAudio.loop = false;
			DAudio.playOnAwake = false;
			DAudio.clip = D;
			DAudio.volume = DVolume;


			// Assumes an object tagged MenuMusic exists and carries MenuMusicDestroyer. Otherwise
			// menuMusic stays null and every Back or submenu button that calls ChangeVolume fails.
			MainA = GameObject.FindGameObjectWithTag("MenuMusic");  
 
				menuMusic =  MainA.GetComponent(typeof(MenuMusicDestroyer)) as MenuMusicDestroyer;


			
			// Lets the graphics page open with its slider at the current quality setting.
			qualityLevel =	QualitySettings.GetQualityLevel();
		

			congrats();


		}


		/// <summary>
		/// A missing ControlSystem key reads as 0, so page 9's scheme shows as selected by default.
		/// Any value other than 0 or 2 leaves both captions unchanged.
		/// </summary>
		public void congrats()
		{
			if(PlayerPrefs.GetInt("ControlSystem")==2)
			{
					sel= "Selected";
					selA = "Select";
			}

			if(PlayerPrefs.GetInt("ControlSystem")==0)
			{
					sel= "Select";
					selA = "Selected";
			}

		}

		/// <summary>
		/// PlayerPrefs.Save flushes to storage straight away instead of waiting for the application
		/// to quit.
		/// </summary>
		public void SaveAll()
		
		{
				
				PlayerPrefs.SetFloat("Accelerometer",hSliderValue);
				PlayerPrefs.SetFloat("MusicV",MusicV);
				PlayerPrefs.SetFloat("AudioV",AudioV);
				PlayerPrefs.SetInt("AntiAliasing",(int)qualityLevel);
				PlayerPrefs.Save();


		}

		/// <summary>
		/// Font size scales linearly with screen width from 40 at 1024 pixels, so 2048 gives 80 and
		/// 512 gives 20. The result is also stored in warLabelFontSize.
		/// </summary>
		public  float getScale(){
		
		
					warLabelFontSize = 40f *Screen.width/1024f;


			     return warLabelFontSize ;
		}

		/// <summary>
		/// Runs several times per frame for layout and input events. Every rect is a fraction of
		/// the screen size, so the layout follows the resolution. Font sizes are set on the skin's
		/// shared styles, so each change also affects later controls drawn with those styles.
		/// </summary>
		public  void OnGUI () {
			
			
			GUI.skin=Guisk;


			GUIStyle BtnStyle   ;
			GUIStyle TTLStyle;
			GUIStyle LebStyle;
			GUIStyle musicSliderStyle ;
			GUIStyle musicThumbStyle;
			GUIStyle SoundThumbStyle;
			GUIStyle onOffSliderThumbStyle;

			if (Page==1)
			{
			
			BtnStyle =  Guisk.GetStyle("Button");
			BtnStyle.fontSize = (int)(getScale()*1.2f);
		
			// Saves before the scene change so PlayerPrefs hold the latest slider values.
			if (GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.22f,Screen.width*0.5f,Screen.height*0.15f),"Start Game")) 
			{
				DAudio.Play();
				
				SaveAll();
				Application.LoadLevel("StoreLevelReal");
 
			}


			if (GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.42f,Screen.width*0.5f,Screen.height*0.15f),"Options")) 
			{DAudio.Play();
			
				Page = 2;
		}



			if (GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.625f,Screen.width*0.5f,Screen.height*0.15f),"Game Center")) 
			{DAudio.Play();
			
				Page = 7;
		}


			
			
		} 





			
// Each submenu button here saves first and only then calls ChangeVolume on the music object, so
// the saved values are already written when it runs.
if (Page==2)
		{
			BtnStyle =  Guisk.GetStyle("Button");
			TTLStyle =  Guisk.GetStyle("Box");
			TTLStyle.fontSize = (int)(getScale()*1.1f);
			BtnStyle.fontSize = (int)(getScale());
			// The rect spans -10% to 110% of the width, so its centre stays at the middle of the
			// screen.
			GUI.Label(new Rect(Screen.width*-0.1f,Screen.height*(-0.01f),Screen.width*1.2f,Screen.height*0.15f),"OPTIONS");
			
			if (GUI.Button(new Rect(Screen.width*0.27f,Screen.height*0.25f,Screen.width*0.48f,Screen.height*0.15f),"Controls")) 
			{DAudio.Play();
			
				SaveAll();
				menuMusic.ChangeVolume();
				Page = 4;
		}


			if (GUI.Button(new Rect(Screen.width*0.27f,Screen.height*0.45f,Screen.width*0.48f,Screen.height*0.15f),"Graphics")) 
			{DAudio.Play();

				SaveAll();
				menuMusic.ChangeVolume();
				Page = 5;
		}

			if (GUI.Button(new Rect(Screen.width*0.27f,Screen.height*0.65f,Screen.width*0.48f,Screen.height*0.15f),"Audio")) 
			{DAudio.Play();
			
				SaveAll();
				menuMusic.ChangeVolume();
				Page = 3;
		}








		if (GUI.Button(new Rect(Screen.width*0.31f,Screen.height*0.88f,Screen.width*0.4f,Screen.height*0.12f),"Back")) 
			{DAudio.Play();
			
				SaveAll();
				menuMusic.ChangeVolume();
				Page = 1;
			}
			
			
		}




if (Page==3)
		{
			BtnStyle =  Guisk.GetStyle("Button");
			TTLStyle =  Guisk.GetStyle("Box");
			LebStyle =  Guisk.GetStyle("Label");
			musicSliderStyle =  Guisk.GetStyle("musicSlider");
			musicThumbStyle  =  Guisk.GetStyle("musicSliderThumb");
			SoundThumbStyle   =  Guisk.GetStyle("soundSliderThumb");
			

			BtnStyle.fontSize = (int)(getScale());
			LebStyle.fontSize = (int)(getScale()*1.1f);
			TTLStyle.fontSize = (int)(getScale()*1.1f);
			musicSliderStyle.fontSize = (int)(getScale());
			musicThumbStyle.fontSize = (int)(getScale());
			SoundThumbStyle.fontSize = (int)(getScale());
		


			GUI.Label(new Rect(Screen.width*-0.1f,Screen.height*(-0.01f),Screen.width*1.2f,Screen.height*0.15f),"Audio");

 
				// Convert rounds to two decimals, so the slider moves in steps of 0.01 and the
				// label shows whole percents such as 57 for 0.57. The G7 format keeps float noise
				// out of the label.
				MusicV =Convert( GUI.HorizontalSlider (
				new Rect (Screen.width*0.255f, Screen.height*0.34f, Screen.width*0.59f,Screen.height*0.1f), 
				MusicV, 0f, 1f,musicSliderStyle,musicThumbStyle));


				GUI.Label(new Rect(Screen.width*0.01f,Screen.height*0.35f,Screen.width*0.24f,Screen.height*0.1f),"Music");
   				GUI.Label(new Rect(Screen.width*0.85f,Screen.height*0.35f,Screen.width*0.14f,Screen.height*0.1f),(MusicV*100).ToString("G7"));
	

				// Shares the music slider's track style but uses its own thumb.
				AudioV =Convert( GUI.HorizontalSlider (
				new Rect (Screen.width*0.255f, Screen.height*0.54f, Screen.width*0.59f,Screen.height*0.1f), 
				AudioV, 0f, 1f,musicSliderStyle,SoundThumbStyle));


				GUI.Label(new Rect(Screen.width*0.01f,Screen.height*0.555f,Screen.width*0.24f,Screen.height*0.1f),"Sound");
   				GUI.Label(new Rect(Screen.width*0.85f,Screen.height*0.555f,Screen.width*0.14f,Screen.height*0.1f),(AudioV*100).ToString("G7"));











		if (GUI.Button(new Rect(Screen.width*0.31f,Screen.height*0.88f,Screen.width*0.4f,Screen.height*0.12f),"Back")) 
			{DAudio.Play();
			
				SaveAll();
					menuMusic.ChangeVolume();
				Page = 2;
			}

		
			
			
		}

if (Page==4)
		{
			BtnStyle =  Guisk.GetStyle("Button");
			TTLStyle =  Guisk.GetStyle("Box");
			LebStyle =  Guisk.GetStyle("Label");
			musicSliderStyle =  Guisk.GetStyle("musicSlider");
			onOffSliderThumbStyle = Guisk.GetStyle("onOffSliderThumb");
 
			
			BtnStyle.fontSize = (int)(getScale());
			LebStyle.fontSize = (int)(getScale()*1.1f);
			TTLStyle.fontSize = (int)(getScale()*1.1f);
			musicSliderStyle.fontSize = (int)(getScale());
			onOffSliderThumbStyle.fontSize = (int)(getScale());
	

			GUI.Label(new Rect(Screen.width*-0.1f,Screen.height*(-0.01f),Screen.width*1.2f,Screen.height*0.15f),"Controls");
			// SendMessage calls any method named PageA on the components of AccelButton; page 8 is
			// then drawn over whatever that object shows.
			if (GUI.Button(new Rect(Screen.width*0.15f,Screen.height*0.28f,Screen.width*0.7f,Screen.height*0.17f),"Select Driving Controls >>")) 
			{DAudio.Play();
				
				SaveAll();
				AccelButton.SendMessage("PageA");
				Page = 8;
			}
			
		
				

				// Clamped to 0.1 to 2.0 and rounded to 0.01, so the label, which multiplies by 50,
				// reads from 5 to 100.
				hSliderValue =Convert( GUI.HorizontalSlider (
				new Rect (Screen.width*0.259f, Screen.height*0.59f, Screen.width*0.59f,Screen.height*0.1f), 
				hSliderValue, 0.1f, 2.0f,musicSliderStyle,onOffSliderThumbStyle));

				GUI.Label(new Rect(Screen.width*0.01f,Screen.height*0.55f,Screen.width*0.25f,Screen.height*0.2f),"Steering\nSensitivity");
 	 		GUI.Label(new Rect(Screen.width*0.85f,Screen.height*0.6f,Screen.width*0.14f,Screen.height*0.1f),(hSliderValue*50).ToString("G7"));
	
  
 
			
			

		if (GUI.Button(new Rect(Screen.width*0.31f,Screen.height*0.88f,Screen.width*0.4f,Screen.height*0.12f),"Back")) 
			{
			DAudio.Play();
				
				SaveAll();
				menuMusic.ChangeVolume();
				Page = 2;
			}

		
			

		} 

if (Page==5)
		{
			BtnStyle =  Guisk.GetStyle("Button");
			TTLStyle =  Guisk.GetStyle("Box");
			LebStyle =  Guisk.GetStyle("Label");
			musicSliderStyle =  Guisk.GetStyle("musicSlider");
			onOffSliderThumbStyle = Guisk.GetStyle("onOffSliderThumb");
 
			
			BtnStyle.fontSize = (int)(getScale());
			LebStyle.fontSize = (int)(getScale()*1.1f);
			TTLStyle.fontSize = (int)(getScale()*1.1f);
			musicSliderStyle.fontSize = (int)(getScale());
			onOffSliderThumbStyle.fontSize = (int)(getScale());

		GUI.Label(new Rect(Screen.width*-0.1f,Screen.height*(-0.01f),Screen.width*1.2f,Screen.height*0.15f),"Graphics  Quality");
				
				// Floor values run from 2 to 5, and 5.99 keeps the top of the track at 5. For
				// example, a slider value of 3.7 gives 3 and the label "Good".
				qualityLevel =Convert( GUI.HorizontalSlider (
				new Rect (Screen.width*0.05f, Screen.height*0.3f, Screen.width*0.9f, Screen.height*0.22f), 
				qualityLevel, 2f,5.99f,musicSliderStyle,onOffSliderThumbStyle));
				int quality = Mathf.FloorToInt(qualityLevel);
				if(quality==0)
				{
				graphicsV= "Fastest" ;}
				else if (quality==1)
				{
				graphicsV= "Fast";
				}
	

				else if (quality==2)
				{
				graphicsV= "Fast";
				}
				else if (quality==3)
				{
				graphicsV= "Good";
				}
				else if  (quality==4)
				{
				graphicsV= "Beautiful";
				}
				else if  (quality==5)
				{
				graphicsV= "Fantastic";
				}
				
			 
   				GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.55f,Screen.width*0.4f,Screen.height*0.15f),graphicsV);
				// Applied on every OnGUI pass while this page is open, with expensive changes
				// allowed. The (int) cast matches the FloorToInt above for these positive values.
				QualitySettings.SetQualityLevel((int)qualityLevel,true);


		if (GUI.Button(new Rect(Screen.width*0.31f,Screen.height*0.88f,Screen.width*0.4f,Screen.height*0.12f),"Back")) 
			{DAudio.Play();
			
				SaveAll();
				menuMusic.ChangeVolume();
				Page = 2;
			}

		
			
			
		}

 

 
		// Both service buttons start a coroutine that signs in and reports progress before opening
		// the service screen.
		if (Page==7)
		{	

			BtnStyle =  Guisk.GetStyle("Button");
			BtnStyle.fontSize = (int)(getScale()*1.2f);
		
			if (GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.22f,Screen.width*0.5f,Screen.height*0.15f),"Leaderboards")) 
			{
				DAudio.Play();
				StartCoroutine( LeaderboardV()); 

			}


			if (GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.5f,Screen.width*0.5f,Screen.height*0.15f),"Achievements")) 
			{
				DAudio.Play();
				StartCoroutine( AchievementV()); 

			}
 

		if (GUI.Button(new Rect(Screen.width*0.31f,Screen.height*0.88f,Screen.width*0.4f,Screen.height*0.12f),"Back")) 
			{DAudio.Play();
			
				Page = 1;
			}


			
			
		} 


// Pages 8 and 9 preview the two control schemes. The caption button stores ControlSystem as 2 here
// or 0 on page 9, while Done leaves the stored value as it is; both send PageB to both objects and
// return to page 4.
if (Page==8)
		{
			BtnStyle =  Guisk.GetStyle("Button");
			LebStyle =  Guisk.GetStyle("Label");


			BtnStyle.fontSize = (int)(getScale());
			LebStyle.fontSize = (int)(getScale()*1.1f);

			GUI.Label(new Rect(Screen.width*-0.1f,Screen.height*0,Screen.width,Screen.height*0.12f),"More Precise but challenging");
			

			if (GUI.Button(new Rect(Screen.width*0.77f,Screen.height*0,Screen.width*0.24f,Screen.height*0.128f),"Done")) 
			{
				DAudio.Play();
				
				ButtonBased.SendMessage("PageB");
				AccelButton.SendMessage("PageB");
				congrats();
				Page = 4;
			}

		if (GUI.Button(new Rect(Screen.width*0.32f,Screen.height*0.88f,Screen.width*0.35f,Screen.height*0.12f),sel)) 
			{DAudio.Play();
				PlayerPrefs.SetInt ("ControlSystem",2);
				ButtonBased.SendMessage("PageB");
				AccelButton.SendMessage("PageB");
				congrats();
				Page = 4;
			}


			// On this page Next and Back both send PageA to ButtonBased and move to page 9.
			if (GUI.Button(new Rect(Screen.width*0.73f,Screen.height*0.88f,Screen.width*0.27f,Screen.height*0.12f),"Next>>")) 
		  {DAudio.Play();
		  
		  		ButtonBased.SendMessage("PageA");
				AccelButton.SendMessage("PageB");
				Page = 9;
			}


		// Goes to page 9 as Next does, since there are only two scheme pages to switch between.
		if (GUI.Button(new Rect(Screen.width*0,Screen.height*0.88f,Screen.width*0.27f,Screen.height*0.12f),"<<Back")) 
		  {DAudio.Play();
			
				ButtonBased.SendMessage("PageA");
				AccelButton.SendMessage("PageB");
				Page = 9;
			}

		 

		} 



		
		if (Page==9)
		{


			BtnStyle =  Guisk.GetStyle("Button");
			LebStyle =  Guisk.GetStyle("Label");


			BtnStyle.fontSize = (int)(getScale());
			LebStyle.fontSize = (int)(getScale()*1.1f);
			
	 
			 

			GUI.Label(new Rect(Screen.width*-0.1f,Screen.height*0,Screen.width,Screen.height*0.12f),"Less Precise but easy to play");

			if (GUI.Button(new Rect(Screen.width*0.77f,Screen.height*0,Screen.width*0.24f,Screen.height*0.128f),"Done")) 
			{
				DAudio.Play();
				
				ButtonBased.SendMessage("PageB");
				AccelButton.SendMessage("PageB");
				congrats();
				Page = 4;
			}

		if (GUI.Button(new Rect(Screen.width*0.32f,Screen.height*0.88f,Screen.width*0.35f,Screen.height*0.12f),selA)) 
			{DAudio.Play();
				PlayerPrefs.SetInt ("ControlSystem",0);
				congrats();
				ButtonBased.SendMessage("PageB");
				AccelButton.SendMessage("PageB");
				Page = 4;
			}

			// Reverses page 8's messages, giving PageA to AccelButton again and returning to page
			// 8.
			if (GUI.Button(new Rect(Screen.width*0.73f,Screen.height*0.88f,Screen.width*0.27f,Screen.height*0.12f),"Next>>")) 
		  {DAudio.Play();
		  
		  		ButtonBased.SendMessage("PageB");
				AccelButton.SendMessage("PageA");
				Page = 8;
			}

		if (GUI.Button(new Rect(Screen.width*0,Screen.height*0.88f,Screen.width*0.27f,Screen.height*0.12f),"<<Back")) 
		  {DAudio.Play();
		  
		  		ButtonBased.SendMessage("PageB");
				AccelButton.SendMessage("PageA");
				Page = 8;
			}

		}

		}

		
		
		
		/// <summary>
		/// Rounds to the nearest hundredth, for example 0.456 becomes 45.6, then 46, then 0.46.
		/// Mathf.Round sends exact halves to the even number.
		/// </summary>
		public  float  Convert ( float  x  )
		
		{	
			return Mathf.Round(x*100)/100;		
		}



		/// <summary>
		/// Sizes are taken from the screen at call time; since only Start calls this, they do not
		/// follow later resolution changes.
		/// </summary>
		public void TexturePos()

		{
			
		A = Screen.width*0.05f;			B = Screen.height*0.18f;		C = Screen.width*0.9f;
		D1= Screen.height*0.59f;		E1 = Screen.width*0.05f;		Q1= Screen.height*0.8f;
		G1= Screen.width*0.4f;			H1= Screen.height*0.12f;		
		E2 = Screen.width*0.55f;		Q2= Screen.height*0.8f;
		G2= Screen.width*0.4f;			H2= Screen.height*0.12f;
		
	windowRect   = new Rect (0, 0, Screen.width, Screen.height);
			
			
		
			
			
			
		}


		/// <summary>
		/// The 0.2 second waits give the sign-in started here time to progress before scores are
		/// sent and before the achievements screen opens.
		/// </summary>
		public IEnumerator  AchievementV() {
	
			
			PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);
	 			
	 			PlayGameServices.setAchievementToastSettings(GPGToastPlacement.BottomCenter, 50);
				PlayGameServices.authenticate();

			 yield return new WaitForSeconds (.2f);
			
				
				
				AchievementsUnlocked();
			
			yield return new WaitForSeconds (.2f);
			
				
				
				
				PlayGameServices.showAchievements();

		
		}


		/// <summary>
		/// Same sign-in and reporting steps as AchievementV, but ends by opening the all-time
		/// leaderboard.
		/// </summary>
		public IEnumerator LeaderboardV() {

			
				
		PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);
	  			
	  			PlayGameServices.setAchievementToastSettings(GPGToastPlacement.BottomCenter, 50);

				PlayGameServices.authenticate();

			 yield return new WaitForSeconds (.2f);
			
				
				
				AchievementsUnlocked();
			
			yield return new WaitForSeconds (.2f);
			
				
				
				
				PlayGameServices.showLeaderboard	("YOUR_LEADERBOARD_ID",GPGLeaderboardTimeScope.AllTime);

		
		}


		/// <summary>
		/// Runs init and authenticate again itself, so it can also be called on its own. Each
		/// achievement is unlocked and then incremented by 100 when its saved flag equals the
		/// number checked.
		/// </summary>
		public  void  AchievementsUnlocked()  

		{	
				
				PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);
	 			PlayGameServices.setAchievementToastSettings(GPGToastPlacement.BottomCenter, 50);

				


				PlayGameServices.authenticate();

			totalTime =0;

			// Sums the saved times of levels 0 to 50, 51 keys in all; a missing key adds 0.
			for(var  i=0; i < 51; i++)
			{
				totalTime+= PlayerPrefs.GetFloat("Level"+i+"YT");
			}
				
				
				// The cast drops the fraction, so saved times of 12.7 and 30.4 submit 43.
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID",(long)totalTime);
 



				if(
				PlayerPrefs.GetInt ("Level2Completed") ==88 

				){
 						
							PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1",true);
							PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_1",100);
			
				} 

				if(
				PlayerPrefs.GetInt ("Level5Completed") ==88 
				){
 						
							PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2",true);
							PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_2",100);
			
				} 

			if(
				PlayerPrefs.GetInt ("Level10Completed") ==88 

				){
 						
							PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_3",true);
							PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_3",100);
			
				} 

				if(
				PlayerPrefs.GetInt ("Level15Completed") ==88 

				){
 						
							PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_4",true);
							PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_4",100);
			
				} 

			if (
				PlayerPrefs.GetInt ("Level20Completed") ==88 


				){
 						
							PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5",true);
							PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_5",100);
			
				} 




			if(

				PlayerPrefs.GetInt ("MorningServicesTrickyHighwayPremiumCars") ==44 

				){
 						
							PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_6",true);
							PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_6",100);
			
				} 



			if (
				PlayerPrefs.GetInt ("Level29Completed") ==88 

			)
				{
 						
							PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_7",true);
							PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_7",100);
			
				} 

		}



}
