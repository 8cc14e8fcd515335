/*
 * Runs a car selection menu. The player steps through cars with Prev and Next, this object moves
 * toward the Transform in GoodAngles for the chosen car, and a box shows that car's fixed stats.
 * Start reads stored settings, then calls checkme to set how many cars and which driving aid
 * toggles are unlocked, then TexturePos to lay out the popups and pick this visit's prompt from a
 * rotating counter. OnGUI draws every frame and writes toggle states to PlayerPrefs as it goes.
 * StartPlaying copies the final choices into separate keys and then loads the next scene.
 */
using UnityEngine;



    public class CarStore : MonoBehaviour {
    
    public GameObject MenuMusicPrefab;
	/// <summary>
	/// Click sound that every button in this menu plays through DAudio, at the volume stored under
	/// AudioV when that key exists.
	/// </summary>
	public  AudioClip D;
	private  float DVolume=1;
	private AudioSource DAudio;

	public GUISkin RetinaSkin;
	public GUISkin NormalSkin;
	private  GUISkin optionsSkin;

	/// <summary>
	/// Holds one target Transform per car index. CarSelected indexes it directly, so it needs an
	/// entry for every index from 0 up to the highest Circulation reached, which is 6 with the
	/// premium key.
	/// </summary>
	public Transform[] GoodAngles;
	private Transform start;
	private Transform end;
	public float speed=5f;
 	/// <summary>
 	/// The details switch covers cars 0 to 6. TempCarSelected holds the last value Update saw, so
 	/// the move target changes only when CarSelected does.
 	/// </summary>
 	public int CarSelected=2;
 	public int TempCarSelected=2;
	private  string details	;
	private  bool ABS =  false;
	private  bool TC = false;
	private  bool ESP = true;
	
	/// <summary>
	/// checkme fills these flags from the completed-level count. OnGUI reads only C, which shows
	/// the ABS toggle, and E, which shows the Traction Control toggle.
	/// </summary>
	private  bool mySelectedLevelA;
	private  bool mySelectedLevelB;
	private  bool mySelectedLevelC;
	private  bool mySelectedLevelD;
	private  bool mySelectedLevelE;
	private  bool mySelectedLevelF;
	private  bool mySelectedLevelG;
	private  int levelsCompleted;
	private  int newOptions = 0;
	/// <summary>
	/// Highest car index reachable; Prev and Next wrap between 0 and this value. checkme recomputes
	/// it, so the 6 here holds only until Start runs.
	/// </summary>
	private  int Circulation = 6;
	private  bool newOptionsShowing  = false;
	private  bool Working = true;
	
	private bool iTunes  = false;
	private bool StartA = false;
	private bool StartB = false;
	private bool StartC = false;
	private bool StartD = false;
	private bool StartE = false;
	private int popup=1;
	/// <summary>
	/// TexturePos sets this popup geometry as screen fractions, so it scales with resolution. A, B,
	/// C and D1 form the message box, E1 to H1 the left button, and E2 to H2 the right button.
	/// </summary>
	private  float A  = 0;
	private  float B =  0;
	private  float C =  0;
	private  float D1 =  0;
	
	private  float E1  = 0;
	private  float Q1 =  0;
	private  float G1 =  0;
	private  float H1 =  0;
	
	private  float E2  = 0;
	private  float Q2 =  0;
	private  float G2 =  0;
	private  float H2 =  0;
	
	/// <summary>
	/// All popup windows share this rect. TexturePos sets it to the full screen, and each
	/// GUI.Window call stores its returned rect back here.
	/// </summary>
	private Rect windowRect;

	private bool controlsChosen = false;
	
	public float warLabelFontSize =40f;
	
	
	public virtual void  Awake (){
	// Restores normal time speed, whatever value an earlier scene left.
	Time.timeScale = 1;
	
 // The music prefab is created only when no object tagged MenuMusic is found, so a tagged music
 // object already present stops a second copy being made.
 if(GameObject.FindGameObjectWithTag ("MenuMusic")== null)
 Instantiate(MenuMusicPrefab, transform.position, transform.rotation);
	}
	
	
	public virtual  void  Start (){
	
	Time.timeScale =  1f;
	// A stored ControllingD of 88 sets controlsChosen, which makes Play skip the SelectControls
	// scene and load Loading directly.
	if (PlayerPrefs.GetInt("ControllingD")== 88)
	controlsChosen = true;
	else
	controlsChosen = false;
	
	// Screens narrower than 960 pixels get NormalSkin and wider ones get RetinaSkin. getScale then
	// sizes the fonts from the screen width on top of either skin.
	if(Screen.width < 960)
	optionsSkin = NormalSkin;
	else
	optionsSkin = RetinaSkin;
	
	if(PlayerPrefs.HasKey("AudioV"))
	DVolume = PlayerPrefs.GetFloat("AudioV");

	
	// Both driving aids are stored as 28 for on and anything else for off. The ABS and TC toggles
	// are only drawn when checkme has unlocked them. ESP shares its key with the in-game aids, so
	// the 8 that StartPlaying writes for on counts as on too.
	if(PlayerPrefs.GetInt("AntiLock")== 28)
	ABS = true;
	else
	ABS = false;
	
	if(PlayerPrefs.GetInt("TractionControl") == 28)
	TC = true;
	else
	TC = false;
	
	if(PlayerPrefs.GetInt("ESP") == 28 || PlayerPrefs.GetInt("ESP") == 8)
	ESP = true;
	else
	ESP = false;

	// The source is added at runtime with looping and play-on-awake turned off, so it sounds only
	// when a button calls Play.
	DAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
    DAudio.loop = false;
    DAudio.playOnAwake = false;
    DAudio.clip = D;
    DAudio.volume= DVolume;
    
	// start is this object's own transform, not a snapshot. Update's Lerp therefore always begins
	// at the current position and closes a fraction of the remaining gap each frame.
	start = gameObject.transform;
	
	if(PlayerPrefs.HasKey("SelectedCar"))
	{
	 // SelectedCar stores indexes above 4 shifted up by 2 (see StartPlaying), so a stored 7 reads
	 // back as car 5 and 8 as car 6. With no key, car 3 is shown.
	 if( PlayerPrefs.GetInt("SelectedCar") <= 4)
	    {
	    CarSelected = PlayerPrefs.GetInt("SelectedCar");
	    }
	    else
	    {
	    CarSelected = PlayerPrefs.GetInt("SelectedCar") - 2;
	    }
	  
	}
	else
	{
	CarSelected = 3;
	}
	
	// end must be set here because TempCarSelected starts at 2. Update only retargets on a change,
	// so a stored car 2 would otherwise leave end unset.
	end = GoodAngles[CarSelected];
	// checkme has to run before the first OnGUI so that Circulation and the aid toggles reflect
	// progress. TexturePos then fills the rects that the popup windows draw with.
	checkme();
	TexturePos ();
	
	}
	
	public virtual void  Update (){
	
	
	
	if(TempCarSelected != CarSelected)
	   {
	     // Retargets only when Prev or Next has changed the index since the last frame.
	     end = GoodAngles[CarSelected];
	     TempCarSelected = CarSelected;
	   }
	
	   // With t = Time.deltaTime * speed the motion eases in: at 50 frames a second and speed 5, t
	   // is 0.1, so each frame covers 10% of the distance left. Only the position moves, never the
	   // rotation.
	   transform.position = Vector3.Lerp(start.position, end.position, Time.deltaTime * speed );	
	
		
	}
	
	public virtual float getScale(){
	// Font size scales linearly with screen width, from 40 at 1024 pixels: a width of 2048 gives
	// 80, and 768 gives 30.
	warLabelFontSize = 40f * Screen.width/1024f;
	return warLabelFontSize;
	}
	
	
	public virtual void  OnGUI (){
    
    GUI.skin = optionsSkin;
    
    
    // GetStyle returns the skin's own styles, so the font sizes set below change the skin in
    // place. They are reassigned every frame to follow the current width.
    GUIStyle genericButtonDescriptor =optionsSkin.GetStyle("Button");
	GUIStyle genericBoxDescriptor = optionsSkin.GetStyle("Box");
	GUIStyle genericLabelDescriptor = optionsSkin.GetStyle("Label");
	GUIStyle genericWindowDescriptor = optionsSkin.GetStyle("Window");
	GUIStyle genericMusicSliderDescriptor = optionsSkin.GetStyle("musicSlider");
	GUIStyle genericMusicSliderThumbDescriptor = optionsSkin.GetStyle("musicSliderThumb");
	GUIStyle genericSoundSliderThumbDescriptor = optionsSkin.GetStyle("soundSliderThumb");
	GUIStyle genericOnOffSliderThumbDescriptor = optionsSkin.GetStyle("onOffSliderThumb");
	GUIStyle genericLabelDescriptor1 = optionsSkin.GetStyle("Label");
	GUIStyle genericToggleDescriptor = optionsSkin.GetStyle("Toggle");
	
	genericButtonDescriptor.fontSize =(int)getScale();
	// At a 1024-wide screen, buttons, the window and the sliders get 40, label and box get 44, and
	// toggles get 32. The int cast drops any fraction.
	genericLabelDescriptor1.fontSize =(int)(getScale() * 1.1f);
	genericBoxDescriptor.fontSize =(int)(getScale() * 1.1f);
	genericWindowDescriptor.fontSize =(int)getScale();
	genericMusicSliderDescriptor.fontSize =(int)getScale();
	genericMusicSliderThumbDescriptor.fontSize =(int)getScale();
	genericSoundSliderThumbDescriptor.fontSize =(int)getScale();
	genericOnOffSliderThumbDescriptor.fontSize =(int)getScale();
	genericToggleDescriptor.fontSize =(int)(getScale() * 0.8f);

    // The rect is twice the screen width and starts half a width left of the screen, so it is
    // centred on the screen.
    GUI.Label(new Rect(Screen.width * -0.5f,0, Screen.width * 2,Screen.height * 0.1f),	"Choose    Your    Car");
                

    // Values outside 0 to 6 keep the last text in details, since details is a field.
    switch (CarSelected){
    case 0:		  			
    details	=	"Car Details" + "\n" +
    "Name :       Classic Car"	+ "\n" +
	"Power :           1000  cc" + "\n" +
	"Weight :         2800  kg" + "\n" +
	"Drive :       Rear Wheel";					
		    	break;   

    case 1:		    	
    details	=	"Car Details" + "\n"	+
    "Name :        HatchBack"	+ "\n" +
	"Power :             950  cc"+ "\n" +
	"Weight :         1100  kg" + "\n"+
	"Drive :       Rear Wheel";				
	    		break; 

    case 2:		    		
    details	=	"Car Details" + "\n" +
    "Name :              Wagon" + "\n" + 
	"Power :           1250  cc"+ "\n" +
	"Weight :         2000  kg"+ "\n" +
	"Drive :       Rear Wheel";					
		    	break; 

    case 3:		    		
    details	=	"Car Details" + "\n" +
    "Name :      Smooth Van"  + "\n" +
	"Power :           1250  cc" + "\n" +
	"Weight :         1500  kg"+ "\n" +
	"Drive :      Front Wheel";	
					
		    	break;    

    case 4:		    		
    details	=	"Car Details" + "\n" +
    "Name :                  SUV" + "\n" +
	"Power :           2000  cc"+ "\n" +
	"Weight :         2000  kg"+ "\n" +
	"Drive :"+ " ALL Wheel(4x4)" ;					
		    	break;  	
		    	  
		case 5:		    		
    details	=	"Car Details" + "\n" +
    "Name :       Military Car" + "\n" +
	"Power :           6200  cc"+ "\n" +
	"Weight :         4800  kg"+ "\n" +
	"Drive :"+ " ALL Wheel(4x4)" ;					
		    	break;  	
		    	
		case 6:		    	
    details	=	"Car Details" + "\n" +
    "Name :      Black Cobra" + "\n" +
	"Power :           2500  cc"+ "\n" +
	"Weight :         1100  kg"+ "\n" +
	"Drive :"+ " ALL Wheel(4x4)" ; 	
		    		
		    	break;  	
		    	
			    	   	    		
    }
    
    GUI.Box(new Rect(Screen.width * 0.455f,Screen.height * 0.12f,Screen.width * 0.54f,Screen.height * 0.64f),details);            
    // ESP is written here as 28 or 0 every frame. StartPlaying overwrites the same key with 8 or
    // 2, and Start treats both 28 and 8 as on.
    ESP = GUI.Toggle(new Rect(Screen.width * 0.80f,Screen.height * 0.67f,Screen.width * 0.2f,Screen.height * 0.07f),ESP, "ESP");
    if(ESP)
    PlayerPrefs.SetInt("ESP",28);
    else
    PlayerPrefs.SetInt("ESP",0);
    // The Traction Control toggle appears only once checkme has set mySelectedLevelE, at 4 or more
    // levels or through the premium key. Its menu state lives under TractionControl, apart from
    // the TC key that StartPlaying writes.
    if(mySelectedLevelE)
    {
     TC = GUI.Toggle(new Rect(Screen.width * 0.54f,Screen.height * 0.58f,Screen.width*0.35f,Screen.height * 0.07f),TC, "Traction Control");
     if(TC)
     PlayerPrefs .SetInt("TractionControl",28);
     else
     PlayerPrefs .SetInt("TractionControl",0);
    }
    
    
    // The ABS toggle needs mySelectedLevelC, set at 7 levels or through the premium key. AntiLock
    // holds the menu state, apart from the ABS key written on play.
    if(mySelectedLevelC)
    {
     ABS = GUI.Toggle(new Rect(Screen.width * 0.54f,Screen.height * 0.67f,Screen.width * 0.2f,Screen.height * 0.07f),ABS, "ABS");
     if(ABS)
     PlayerPrefs .SetInt("AntiLock",28);
     else
     PlayerPrefs .SetInt("AntiLock",0);
    }
	
    
            if (GUI.Button(new Rect(Screen.width * 0,Screen.height * 0.77f,Screen.width * 0.27f,Screen.height * 0.122f), "<< Prev"))
            {   
              DAudio.Play();
              // Wraps from 0 up to Circulation: with Circulation 4, Prev on car 0 gives car 4.
              if(	CarSelected > 0)
          	    CarSelected--;
          	   else 
		    	CarSelected = CarSelected + Circulation;    	    	
            }
 
 
            if (GUI.Button(new Rect(Screen.width * 0.734f,Screen.height * 0.77f,Screen.width * 0.27f,Screen.height * 0.122f), "Next >>"))
            {   
                   DAudio.Play();
                  // Wraps past Circulation back down to 0: with Circulation 4, Next on car 4 gives
                  // 4 - 4 = 0.
                  if(CarSelected < Circulation)
		    	CarSelected++;
          	     else
          	    CarSelected = CarSelected - Circulation;
            }
 
       
		    
		    if (GUI.Button(new Rect(Screen.width * 0.55f,Screen.height * 0.89f,Screen.width * 0.4f,Screen.height * 0.122f), "Play Game >"))           
            {
              StartPlaying();
            }
            
             if (GUI.Button(new Rect(Screen.width * 0.05f,Screen.height * 0.89f,Screen.width * 0.4f,Screen.height * 0.122f), "Premium Cars"))           
            {
               DAudio.Play();
               // Saves pending toggle writes before the hand-off. DontRequireReceiver stops
               // SendMessage from logging an error when no component on this object has
               // PurchaseCar.
               PlayerPrefs.Save();
               gameObject.SendMessage( "PurchaseCar" ,SendMessageOptions.DontRequireReceiver);
            }
 
            if (GUI.Button(new Rect(Screen.width * 0,Screen.height * 0,Screen.width * 0.2f,Screen.height * 0.11f), "Back"))
            {
                 DAudio.Play();
                 // Saving before LoadLevel keeps the toggle values written during OnGUI.
                 PlayerPrefs.Save();
                 Application.LoadLevel("StoreLevelReal");
            }
     
	// Each open popup reuses the full-screen windowRect under its own window id, and the id keeps
	// windows apart when more than one flag is set.
	if(StartA)
  	{
  	windowRect = GUI.Window(0, windowRect, DoMyWindowA, "");
  	}
  	if(StartB)
  	{
  	windowRect = GUI.Window(1, windowRect, DoMyWindowB, "");
  	}		    					
            	
  	if(StartC)
  	{
  	windowRect = GUI.Window(2, windowRect, DoMyWindowC, "");
  	}	
  	
  	
  	if(StartD)
  	{
  	windowRect = GUI.Window(4, windowRect, DoMyWindowD, "");
  	}
  	if(StartE)
  	{
  	windowRect = GUI.Window(5, windowRect, DoMyWindowE, "");
  	}
  	if(iTunes)
  	{
  	windowRect = GUI.Window(6, windowRect, DoMyWindowF, "");
  	}		    		 	
   }
   
   
   public virtual void DoMyWindowA(int windowID){
   // Each popup window brings its own id to the front so it stays above the menu. Its box and
   // button rects come from TexturePos.
   GUI.BringWindowToFront(0);
   GUI.Label(new Rect(A,B,C,D1), "");
   GUI.Box(new Rect(A,B,C,D1),"\n" +"Please share this game" + "\n" + "with your friends !!!!");
   if (GUI.Button(new Rect(E1,Q1,G1,H1), "Share"))
   {
	   DAudio.Play();
   	// Clearing the flag closes the window from the next OnGUI, because OnGUI draws it only while
   	// the flag is true.
   	StartA = false;
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.telderia.fastdrive");
   }
   if (GUI.Button(new Rect(E2,Q2,G2,H2), "Later"))
   {
    DAudio.Play();
   StartA = false; 
   }

   }
   
   public virtual void DoMyWindowB(int windowID){
   GUI.BringWindowToFront(1);
   GUI.Label(new Rect(A,B,C,D1), "");
   GUI.Box(new Rect(A,B,C,D1),"\n" +"Get Access to All Levels in the game" + "\n\n" + "Also Get rid of all the annoying Ads.");
   if (GUI.Button(new Rect(E1,Q1,G1,H1), "Get Level Pack"))
   {
    DAudio.Play();
   StartB = false;
   // Closes the offer and sends PurchaseLevels to the components on this object. Nothing happens
   // if none of them handles that message.
   gameObject.SendMessage( "PurchaseLevels" ,SendMessageOptions.DontRequireReceiver);
   }
   if (GUI.Button(new Rect(E2,Q2,G2,H2), "Close"))
   {
     DAudio.Play();
   StartB = false;	
   }
   }
   
   
   public virtual void DoMyWindowC(int windowID){
   GUI.BringWindowToFront(2);
   GUI.Label(new Rect(A,B,C,D1), "");
   GUI.Box(new Rect(A,B,C,D1),"\n" +"Get Access to All Premium Cars" + "\n" + "in the game." + "\n" + "Also Get rid of all the annoying Ads.");
   if (GUI.Button(new Rect(E1,Q1,G1,H1), "Premium Cars"))
   {
    DAudio.Play();
   StartC = false; 
  gameObject.SendMessage( "PurchaseCar" ,SendMessageOptions.DontRequireReceiver);
   }
   if (GUI.Button(new Rect(E2,Q2,G2,H2), "Close"))
   {
     DAudio.Play();
   StartC = false;	
   }
   }
   
   
   public virtual void DoMyWindowD(int windowID){
   GUI.BringWindowToFront(4);
   GUI.Label(new Rect(A,B,C,D1), "");
   GUI.Box(new Rect(A,B,C,D1),"\n" +"Did you like this Game ?" );
   if (GUI.Button(new Rect(E1,Q1,G1,H1), "YES"))
   {
   DAudio.Play();
   // YES chains to the rating window: StartE makes OnGUI open window 5 from the next frame.
   StartD = false;	
   StartE = true;
   }
   if (GUI.Button(new Rect(E2,Q2,G2,H2), "NO"))
   {
    DAudio.Play();
   	StartE = false;
   	StartD = false; 
   }
   }
   
   
   public virtual void DoMyWindowE(int windowID){
   GUI.BringWindowToFront(5);
   GUI.Label(new Rect(A,B,C,D1), "");
   GUI.Box(new Rect(A,B,C,D1),"\n" +"Please rate this app" );
   if (GUI.Button(new Rect(E1,Q1,G1,H1), "YES"))
   {
    DAudio.Play();
   StartE = false;
   StartD = false;	
   // A stored RatedApp of 8 stops popup slot 5 in TexturePos from asking again on later visits.
   PlayerPrefs.SetInt("RatedApp",8);
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.telderia.fastdrive");
   }
   if (GUI.Button(new Rect(E2,Q2,G2,H2), "Later"))
   {
   DAudio.Play();
   	StartE = false;
   StartD = false; 
   }

   }
   
   public virtual void DoMyWindowF(int windowID){
   GUI.BringWindowToFront(6);
   GUI.Label(new Rect(A,B,C,D1), "");
   GUI.Box(new Rect(A,B,C,D1),"\n" +"Unable to connect to Store" +  "\n" + "Please check your internet" + "\n" + "connection and try again." );
   // This window has only a Close button, drawn in the right button slot.
   if (GUI.Button(new Rect(E2,Q2,G2,H2), "Close"))
   {
     DAudio.Play();
   iTunes = false;	
   }
   }
   
   /// <summary>
   /// Raises the flag that opens the connection error window on the next OnGUI.
   /// </summary>
   public virtual void iTunesFailed(){
   iTunes = true;
   }
   
   
   public virtual void  TexturePos(){
   
   // The rects are fixed at the screen size when this runs, so a later resolution change leaves
   // the popups where they were.
   A = Screen.width * 0.05f;
   B = Screen.height * 0.18f;
   C = Screen.width * 0.9f;
   D1 = Screen.height * 0.59f;
   
   E1 = Screen.width * 0.05f;
   Q1 =  Screen.height * 0.8f;
   G1 = Screen.width * 0.4f;
   H1 = Screen.height * 0.12f;
   
   E2 = Screen.width * 0.55f;
   Q2 =  Screen.height * 0.8f;
   G2 = Screen.width * 0.4f;
   H2 = Screen.height * 0.12f;
     
      windowRect =  new Rect(0, 0, Screen.width, Screen.height);
      
      
      // PopupBox counts visits: a missing key reads 0, each visit runs one case and stores the
      // next value, and any value above 8 restarts at 1. For example, a stored 8 runs case 8 and
      // saves 9; the next visit resets to 1 and shows the share prompt.
      popup = PlayerPrefs.GetInt("PopupBox");
      if(popup > 8)
      {
       popup = 1;
 	   PlayerPrefs.SetInt("PopupBox",1);
      }
      
     switch (popup){
     
     case 0:		    	
  	StartC = false;
  	StartB = false;
  	StartA = false;
	StartD = false;
	StartE = false;
  	popup++;
  	PlayerPrefs.SetInt("PopupBox",popup);     	
        break;   

     case 1:		    	
  	// The share prompt is skipped once Shared holds 88, but the counter still advances.
  	if (PlayerPrefs.GetInt("Shared") != 88){
  	StartA = true;
  	StartB = false;
  	StartC = false;
	StartD = false;
	StartE = false;
  	}
  	popup++;
  	PlayerPrefs.SetInt("PopupBox",popup);        		
        break; 

        case 2:		    	
  	StartC = false;
  	StartB = false;
  	StartA = false;
	StartD = false;
	StartE = false;
  	popup++;
  	PlayerPrefs.SetInt("PopupBox",popup);   	      		
        break; 

		case 3:		    	
  	// Slots 3 and 7 offer premium cars unless the premium key already holds 44.
  	if (PlayerPrefs.GetInt("LanteNoTrickyHighwayPremiumCars") != 44){
  	StartC = true;
  	StartB = false;
  	StartA = false;
	StartD = false;
	StartE = false;
  	}
  	popup++;
  	PlayerPrefs.SetInt("PopupBox",popup);     	
        break;   

        case 4:		    	
  	StartC = false;
  	StartB = false;
  	StartA = false;
	StartD = false;
	StartE = false;
  	popup++;
  	PlayerPrefs.SetInt("PopupBox",popup);  	
        break; 

		case 5:		    	
  	if (PlayerPrefs.GetInt("RatedApp") != 8){
  	StartC = false;
  	StartB = false;
  	StartA = false;
	StartD = true;
	StartE = false;
  	}
  	popup++;
  	PlayerPrefs.SetInt("PopupBox",popup); 	    		
        break; 

		case 6:		    	
  	StartC = false;
  	StartB = false;
  	StartA = false;
	StartD = false;
	StartE = false;
  	popup++;
  	PlayerPrefs.SetInt("PopupBox",popup); 	    		
        break; 
        
        case 7:		    	
  		if (PlayerPrefs.GetInt("LanteNoTrickyHighwayPremiumCars") != 44){
  		StartC = true;
  		StartB = false;
  		StartA = false;
		StartD = false;
		StartE = false;
  		}
  		popup++;
  		PlayerPrefs.SetInt("PopupBox",popup);	    		
        break; 

		case 8:		    	
  		StartC = false;
  		StartB = false;
  		StartA = false;
		StartD = false;
		StartE = false;
 		popup++;
  		PlayerPrefs.SetInt("PopupBox",popup);		    		
        break;    		         		         		
     }
     
     
     // Saves the advanced counter at once, so the next visit gets the next slot even if play never
     // leaves this scene.
     PlayerPrefs.Save();
     
       
	}
	
	public virtual void DoMyWindow(int windowID){
	
	if (GUI.Button(new Rect(Screen.width * 0.25f,Screen.height * 0.28f,Screen.width * 0.2f,Screen.height * 0.11f), "Close"))
     {
	 DAudio.Play();
	 newOptionsShowing = false;
     }	
	}
	
	    /// <summary>
	    /// Writes ABS, TC and ESP as 8 for on and 2 for off. ESP shares its key with the menu
	    /// toggle, while the other two use keys apart from AntiLock and TractionControl.
	    /// </summary>
	    public virtual void StartPlaying (){
            
                DAudio.Play();
                
                if(ABS)
                PlayerPrefs.SetInt("ABS",8);
                else
                PlayerPrefs.SetInt("ABS",2);
                
                if(TC)
                PlayerPrefs.SetInt("TC",8);
                else
                PlayerPrefs.SetInt("TC",2);
                
                if(ESP)
                PlayerPrefs.SetInt("ESP",8);
                else
                PlayerPrefs.SetInt("ESP",2);
                
                
           	    // Car indexes above 4 are stored shifted up by 2, so car 5 saves as 7 and car 6 as
           	    // 8; Start reverses this.
           	    if(CarSelected <= 4)
           	    PlayerPrefs.SetInt("SelectedCar",CarSelected);
           	    else
           	    {
		    	PlayerPrefs.SetInt("SelectedCar",CarSelected + 2);
		    	}
		    	
		    	// Saved before LoadLevel so the choices are stored when the next scene starts.
		    	PlayerPrefs.Save();
		    	if(!controlsChosen)
            	    Application.LoadLevel("SelectControls");
            	    else
            	    Application.LoadLevel("Loading");
	   }
    
    public virtual void checkme (){
    
    // A missing level key reads 0, which still yields the two unconditional unlocks below.
    levelsCompleted = PlayerPrefs.GetInt("TrickyHighwayLevel");
    
    newOptions = 0;
    
    // A and B each add one without any condition, so newOptions starts at 2. B is then set again
    // by the 5-level test.
    mySelectedLevelA = true;
    newOptions ++;
    
    mySelectedLevelB=true;
    newOptions ++;
    
    // Each threshold met adds one. At 7 levels the tests at 5, 7 and 4 pass, giving 5, which the
    // switch maps to Circulation 4, so cars 0 to 4. At 20 or more levels the count is 6, giving
    // Circulation 5.
    if(levelsCompleted >= 5){
    mySelectedLevelB = true;
    newOptions ++;}else
    mySelectedLevelB = false;

    if(levelsCompleted >= 7){
    mySelectedLevelC = true;
    newOptions ++;}else
    mySelectedLevelC = false;
    
    if(levelsCompleted >= 20){
     mySelectedLevelD = true;
    newOptions ++;}else
    mySelectedLevelD = false;
    
    if(levelsCompleted >= 4){
     mySelectedLevelE = true;
     newOptions ++;}else
    mySelectedLevelE = false;
    
    // Below 30 completed levels, a count higher than the stored newOptions is saved and
    // newOptionsShowing is set. At 30 or more nothing is stored.
    if(levelsCompleted < 30){
    if(levelsCompleted < 40){
     if(newOptions > PlayerPrefs.GetInt("newOptions"))
     {
      PlayerPrefs.SetInt("newOptions",newOptions);
      PlayerPrefs.Save();
      newOptionsShowing = true;
     }
    }
    }
    
    Circulation = 1;
     switch (newOptions){
    case 0:		    	
  	Circulation = 1;		    	
        break;   

     case 1:		    	
	Circulation = 2;		    		
        break; 


     case 2:		    	
	Circulation = 3;		    		
        break; 
        
           
     case 3:		    	
	Circulation = 3;		    		
        break;  

     case 4:		    	
	Circulation = 4;		    		
        break; 
        
           
     case 5:		    	
	Circulation = 4;		    		
        break;  
        
     case 6:		    	
	Circulation = 5;		    		
        break; 
        
           
     case 7:		    	
	Circulation = 6;		    		
        break;  
    }
    
   	 // The premium key overrides progress: it opens all seven cars, 0 to 6, and shows both the ABS
   	 // and Traction Control toggles.
   	 if(PlayerPrefs.GetInt("LanteNoTrickyHighwayPremiumCars") == 44)
	 {
	 Circulation = 6;
     mySelectedLevelE = true;
     mySelectedLevelC = true;
	 }
    
    }
}
