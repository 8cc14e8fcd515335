/*
 * Runs one level's driving session: it picks the saved car, turns saved touch or tilt input into
 * motor, brake, gear and steer values each frame, and draws the speed, gear, pause, result and
 * tilt-hint panels with IMGUI. Start must run before Update because it sets m_Car, the audio
 * handlers, the timer and the button rectangles that later frames use. Other scripts end the run
 * by writing GameComplete: 1 for game over, 2 for a finish and 14 for a time-out. Update then
 * calls GameCompleteA every frame, and OnGUI shows the matching panel. Pausing and result screens
 * slow Time.timeScale instead of stopping it, and each button that leaves the scene sets it back
 * to 1.
 */
using UnityEngine;
using System.Collections;

public class EldazaGUI : MonoBehaviour
{
    public Transform CarPosition;
    public GameObject[] SelectedCars;
	
	private int SelectedCar;

	public CarControl[] Cars;
	public int startupCar;
	
	public CameraControl MainCamera;
	
	private GUISkin guiSkin;
	public GUISkin guiSkinNormal;
	public GUISkin guiSkinRetina;
	
	/// <summary>
	/// Tilt smoothing timing; Start sets these again, and only in tilt mode.
	/// </summary>
	private float AccelerometerUpdateInterval = 1.0f / 30.0f;
	private float LowPassKernelWidthInSeconds = 0.1f;
	
	private int m_currentCar; 
	private CarControl m_Car;

	private CarTelemetry m_CarTelemetry;
	private CarSettings m_CarSettings;
	private CarCameras m_CarCameras;
	private CarSound m_CarSound;
	
	public bool reverseRequiresStop = true;
	private bool m_bBrakeRelease = false; 
	
	public float GetSteeringInput = 0;
	public float GetTurnInput = 0;
	
	/// <summary>
	/// Static so the static SendInput methods can read them; Update copies the public inputs into
	/// them each frame.
	/// </summary>
	private static float steerValueTurn = 0;
	private static float steerValueV = 0;
	private static float hSliderValue = 0;
	
	public int GameComplete;
	
	public bool working=true;
	public bool paused;
	
	private static int Accelerometer = 0 ;
	
	//Level Complete
	
	public float YourTime = 0;
	public string YourTimeString;
	public float BestTime = 0;
	public string BestTimeString;
	public string FinalString = null;
	bool OK = true;
	
	//scene-Label 1
    float A = 0f;
    float B = 0f;
    float C = 0f;
    float D = 0f;
	
	//Close 1
	
	float E = 0f;
    float F = 0f;
    float G = 0f;
    float H = 0f;
	
	//Reset 1
	
	float E1 = 0f;
    float Q1 = 0f;
    float G1 = 0f;
    float H1 = 0f;
	
	//Continue 1
	
	float I = 0f;
    float J = 0f;
    float K = 0f;
    float L = 0f;
	
	//pause 1
	
	float M = 0f;
    float N = 0f;
    float O = 0f;
    float P = 0f;
	
	//pause 2
	
	float Q = 0f;
	
	//pause 3
	
	float R = 0f;
	
	float S = 0f;
	float T = 0f;
	float U = 0f;
	float V = 0f;
	float W = 0f;
	float X = 0f;
	float Y = 0f;
	float Z = 0f;
	
	public AudioClip DA;
	float DVolume;
	AudioSource DAudio;
	
	GameObject MainA;
	AudioHandlerV AudioHandlerV;
	GameObject MainB;
	Timer Timer;
	
	GameObject Rain;
	RainSound RainSound;
	
	float mph = 0f; 
	
	/// <summary>
	/// Shared smoothing state for LowPassFilterAccelerometer; Start seeds lowPassValue with the
	/// current reading to avoid an initial jump.
	/// </summary>
	static float LowPassFilterFactor;
	static Vector3 lowPassValue = Vector3.zero;
	
	/// <summary>
	/// Speed threshold: squared forward speed, squared sideways speed and angular speed are each
	/// compared to 0.2, so forward speed under about 0.45 m/s counts as stopped.
	/// </summary>
	static float GEARSPEEDMIN = 0.2f;
	
	/// <summary>
	/// Adds up every frame that tilt steering reads exactly zero, and only the Close button clears
	/// it; past ResetTime (3 s) SteeringLock shows the tilt hint.
	/// </summary>
	static float ResetTimerSteering = 0f;
	static float ResetTime = 3f;
	
	static bool SteeringLock = false;
	
	float ResetTimer = 0f;

    public float SpeedMS=0;
	static bool tiltControl = false;
	
	private string carGear;
	private int gear;
	
	/// <summary>
	/// Returns the car at m_currentCar, which can differ from m_Car if SwitchCar is never used but
	/// Cars is changed.
	/// </summary>
	public CarControl getSelectedCar() 
	{ 
		return Cars[ m_currentCar ]; 
	}
	
    /// <summary>
    /// Puts the saved car choice into slot 0 before Start runs, so the car list holds the car
    /// picked in the menu.
    /// </summary>
    void Awake() {
        if (GameObject.FindGameObjectWithTag("MenuMusic"))
        {
        	Destroy(GameObject.FindGameObjectWithTag("MenuMusic"));
        }
		SelectedCar = PlayerPrefs.GetInt("SelectedCar");
        Cars[0] = SelectedCars[SelectedCar].GetComponent<CarControl>();
		Resources.UnloadUnusedAssets();
    }
	
	void Start () 
    {
		WAitMe = false;
		ScreenShot = true;
		// ControlSystem 0 means touch and 2 means tilt; any other value leaves the static flag as
		// it was.
		if(PlayerPrefs.GetInt("ControlSystem")==0){tiltControl=false;}
			
		if(PlayerPrefs.GetInt("ControlSystem")==2){
			tiltControl=true;
		
		AccelerometerUpdateInterval = 1.0f / 30.0f;
		LowPassKernelWidthInSeconds = 0.2f;
		
		// With the values above, 0.0333 / 0.2 ≈ 0.167, so each filtered reading moves about a
		// sixth of the way toward the raw accelerometer value.
		LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
		lowPassValue = Input.acceleration;
		}
		// Screens narrower than 960 px get the normal skin and wider ones get the retina skin.
		if(Screen.width<960){guiSkin=guiSkinNormal;}else{guiSkin=guiSkinRetina;}
		
        GameComplete = 0;
		working = true;
		paused=false;
		
		// Must run before startupCar is read below, because it loads startupCar from PlayerPrefs.
		EldazaSEL();
		
		m_CarTelemetry = GetComponent<CarTelemetry>();
        m_currentCar = startupCar; 
        // An index past the end is clamped to the last car; for example 5 with three cars becomes
        // 2.
        if( m_currentCar >= Cars.Length )
			m_currentCar = Cars.Length - 1;

		// Every car is braked and cut off from user input first, and then only the chosen one is
		// set up as the driven car.
		for (int carIndex=0; carIndex<Cars.Length; carIndex++)
			DisableCar(Cars[carIndex]);

		SelectCar(Cars[m_currentCar]);

        TexturePos();
		
		DVolume = PlayerPrefs.GetFloat("AudioV");
		
		// Button click sound, played at the saved AudioV volume.
		DAudio = gameObject.AddComponent<AudioSource>();
		
		DAudio.loop = false;
		DAudio.playOnAwake = false;
		DAudio.clip = DA;
		DAudio.volume = DVolume;
			
		MainA = GameObject.Find("AudioHandlerV");
		AudioHandlerV = MainA.GetComponent<AudioHandlerV>();
		
		MainB = GameObject.Find("Timer");
		Timer = MainB.GetComponent<Timer>();
		
		Rain = GameObject.Find("LightRain");
		if(Rain)
		{
		RainSound = Rain.GetComponent<RainSound>();
		}
		
		// Depends on SelectCar having set m_Car; this moves the car to CarPosition and stops it.
		PositionMe();
		
		Repair();
		
		RenderSettings.fogColor = new Vector4(0.2509804f,0.28627452f,0.34509805f,1);
		RenderSettings.fogDensity = 0.014f;
		RenderSettings.fog = true;
		RenderSettings.skybox = SkyMaterial;
		
		
		// Graphics
		
		int i = QualitySettings.GetQualityLevel();
		
		// Case 5 - 6 Very High - Ultra - 
		// Case 4 - 5 Very High - High -
		// Case 3 - 4 High - High -
		// Case 2 - 3 Medium - Standrad
		// Case 1 -2 Low - Low
		// Case 0 - 1 Fastest - Fastest
		
		if (i > 5)
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            QualitySettings.antiAliasing = 4;
		}
		
		if (i == 5)
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            QualitySettings.antiAliasing = 4;
		}
		
		if (i == 4)
        {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            QualitySettings.antiAliasing = 2;
		}
		
		if (i == 3)
        {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            QualitySettings.antiAliasing = 2;
		}
		
		if (i < 3)
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            QualitySettings.antiAliasing = 2;
		}
		
		if (i > 2)
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            QualitySettings.antiAliasing = 2;
		}
		
	}
	
	public void PausedMe()
	{
		// Pausing only works during play; after GameComplete is set, the button does nothing.
		if(GameComplete == 0)
		{
			// Pausing sets a tiny timeScale instead of 1, so testing for exactly 1 tells the two
			// states apart and makes this method a toggle.
			if(Time.timeScale == 1)
			{
				System.GC.Collect();
				paused = true;
				if(Timer){Timer.PausedForGood();}
				if(m_CarSound){m_CarSound.pausedMe = true;m_CarSound.PausedV();}
				// OnlyOnce = 1 records which of the two music sources was playing, so resuming
				// plays that same one again.
				if(AudioHandlerV.DAudio.isPlaying){AudioHandlerV.OnlyOnce = 1; AudioHandlerV.DAudio.Pause();}else{AudioHandlerV.AAudio.Pause();}
				if(Rain){RainSound.DAudio.Pause();}
				Time.timeScale = 0.0005f;
			}
			
			else
			{
				Time.timeScale = 1f;
				if(Timer){Timer.NotPaused();}
				if(m_CarSound){m_CarSound.pausedMe = false;m_CarSound.PausedV();}
				if(AudioHandlerV.OnlyOnce == 1){AudioHandlerV.DAudio.Play();}else{AudioHandlerV.AAudio.Play();}
				if(Rain){RainSound.DAudio.Play();}
				paused = false;
			}
		}
	}
	
	/// <summary>
	/// Update calls this every frame while GameComplete is above 0, so each branch runs again on
	/// every frame and not just once.
	/// </summary>
	void GameCompleteA()
	{
		
		if(GameComplete == 14)
		{
			working = false;
			DisableCar(Cars[0]);
			steerValueV = 0;
			Timer.working = false;
			AudioHandlerV.AAudio.Stop();
			if(m_CarSound){m_CarSound.pausedMe = true;m_CarSound.PausedV();}
			Time.timeScale = 0.0005f;
		}
		
		if(GameComplete == 1)
		{
			working = false;
			DisableCar(Cars[0]);
			steerValueV = 0;
			Timer.working = false;
			AudioHandlerV.AAudio.Stop();
			if(m_CarSound){m_CarSound.pausedMe = true;m_CarSound.PausedV();}
			Time.timeScale = 0.0005f;
		}
		
		if(GameComplete == 2)
		{
			// ScreenShot makes sure the delay before the results panel starts only once, even
			// though this branch repeats every frame.
			if(ScreenShot)
			{
				StartCoroutine("WAitMeCH", 3.5f);
				ScreenShot = false;
			}
			working = false;
			DisableCar(Cars[0]);
			steerValueV = 0;
			AudioHandlerV.AAudio.Stop();
			Timer.working = false;
			
			int LS = PlayerPrefs.GetInt("LevelSelected");
			
			// Stores the highest level index the player has finished.
			if(LS > PlayerPrefs.GetInt("TrickyHighwayLevel"))
			{
				PlayerPrefs.SetInt("TrickyHighwayLevel",LS);
			}
			
			string ST = Application.loadedLevelName + "ST";
			string YT = Application.loadedLevelName + "YT";
			
			string COMPLETED = Application.loadedLevelName + "Completed";
			PlayerPrefs.SetInt(COMPLETED,88);//88 = Yes
			
			// With no stored best, 200 is used so that a first run of 20 to 200 s becomes the
			// best.
			if(PlayerPrefs.HasKey(ST)) //if Player Pref Exists
			{
				BestTime = PlayerPrefs.GetFloat(ST);
			}
			else{
				BestTime = 200; //Dummy Time For Comparison
			}

			PlayerPrefs.SetFloat(YT, YourTime);
			
			// Runs of 20 s or less are never saved as a best; for example a run of 45 s against a
			// stored 60 s saves 45, while 15 s keeps 60.
			if(YourTime > 20 && BestTime > YourTime)
			{
				BestTime = YourTime;
				
				PlayerPrefs.SetFloat(ST, YourTime);
				string BOOL = Application.loadedLevelName + "Bool";
				PlayerPrefs.SetInt(BOOL, 10);
			}

			BestTimeString = BestTime.ToString();

			// Times of 2000 s or more are shown as text instead of as a number.
			if(YourTime <2000)
			{
				FinalString = "Congratulations..!!!!\n" + "\nYour " + YourTimeString + " sec" +
				"\nBest Time:   " + BestTimeString + " sec";
			}
			else
			{
				FinalString = "Congratulations..!!!!\n" + "\nYour Time : Very Long Time" + 
				"\nBest Time:   " + BestTimeString + " sec";
			}
			
			PlayerPrefs.Save();
			
			OK = true;

			if(PlayerPrefs.GetInt("MorningServicesTrickyHighwayLevelPack") == 88)
			{OK = false;}
			
			if(PlayerPrefs.GetInt("MorningServicesTrickyHighwayPremiumCars") == 44)
			{OK = false;}
		}
	}

    public void PositionMe()
    {
        m_Car.transform.position = CarPosition.position;
        m_Car.transform.rotation = CarPosition.rotation;
        m_Car.rigidbody.velocity = Vector3.zero;
    }

    public void Repair()
    {
        // Calls DoBounce only if the car has a CarDamage component.
        CarDamage cd = m_Car.GetComponent<CarDamage>();
        if(cd)
            cd.DoBounce();
    }
	
	void EldazaSEL()
	{
		startupCar = PlayerPrefs.GetInt("SelectedCar");
		
		// A negative stored sensitivity is replaced by 0.5; zero and positive values are used
		// unchanged.
		if(PlayerPrefs.GetFloat("Accelerometer") < 0)
		{
		hSliderValue = 0.5f;
		}else{hSliderValue = PlayerPrefs.GetFloat("Accelerometer");}
	}
    // Update is called once per frame

    void Update () 
    {
		
		// Results are handled before input, so the branch that set working to false also stops
		// input in the same frame.
		if(GameComplete > 0)
		{
			GameCompleteA();
		}
		
		if (working == true)
		{
			steerValueTurn = GetTurnInput;
			steerValueV = GetSteeringInput;
			
			// Both paths return the brake-release flag, which is kept in a field so that it
			// carries over to the next frame.
			if(!tiltControl)
			{
			m_bBrakeRelease = SendInput(m_Car, reverseRequiresStop, m_bBrakeRelease);
			}else
			{
			m_bBrakeRelease = SendInputA(m_Car, reverseRequiresStop, m_bBrakeRelease);	
			}
			
			// Speed counts only forward and sideways motion in the car's frame, so vertical speed
			// is left out.
			Vector2 vel = new Vector2(
	Vector3.Dot(m_Car.rigidbody.velocity, m_Car.transform.forward),
	Vector3.Dot(m_Car.rigidbody.velocity, m_Car.transform.right));
            
	        SpeedMS = vel.magnitude;
				
				// Under 1 m/s with a roll between 88 and 272 degrees means on its side or upside
				// down. ResetTimer adds up across frames, and past 3 s the car is flipped and the
				// count starts again.
				if(SpeedMS < 1)
				{
				if(m_Car.transform.eulerAngles.z> 88)
				{
				if(m_Car.transform.eulerAngles.z< 272)
				{
				ResetTimer += Time.deltaTime;
				if(ResetTimer > ResetTime)
				{
				m_Car.FlipCar();
				ResetTimer = 0;
				}}}}
		
		}
		
				// Converts m/s to whole mph; for example 10 m/s × 2.237 = 22.37, which shows as
				// 22.
				mph = Mathf.RoundToInt(SpeedMS * 2.237f);
				
		CarControl Car = getSelectedCar();
		// The gear label uses the sound component's gear when there is one, with negative shown as
		// R and 0 as N; otherwise it asks the car itself.
		if(m_CarSound){
		gear = m_CarSound.currentGear;
		carGear = gear>0?gear.ToString():gear<0?"R":"N";
		}else{
		gear = Car.gearInput;
		carGear = Car.getGear();
		}
	}
	
	/// <summary>
	/// Moves one step in the direction of iDir and wraps at both ends; for example with 3 cars,
	/// going forward from index 2 gives 0, and going back from 0 gives 2.
	/// </summary>
	void SwitchCar( int iDir )
	{
		if( Cars.Length < 2 )
			return;

		DisableCar(Cars[m_currentCar]);
		
		m_currentCar += (int)Mathf.Sign(iDir);
		if( m_currentCar < 0 )
			m_currentCar = Cars.Length - 1;
		else if( m_currentCar >= Cars.Length )
			m_currentCar = 0;
			
		SelectCar(Cars[m_currentCar]);
	}
	
	void DisableCar(CarControl Car)
	{
		// Leaves the car held by the full brake with ABS bypassed and no user input read.
		Car.motorInput = 0;
		Car.brakeInput = 1.0f;
		CarSettings cs = Car.GetComponent<CarSettings>();
		if(cs)
			cs.bypassABS = true;

	    Car.readUserInput = false;
	}

	void SelectCar(CarControl Car)
	{
		// Must run before m_CarCameras is replaced: the old car's look-at point goes to Target2
		// and the new car becomes the main Target.
		if(m_Car)
			MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
			
		m_Car = Car;
		m_CarSettings = m_Car.GetComponent<CarSettings>();
		m_CarCameras = m_Car.GetComponent<CarCameras>();
		m_CarSound = m_Car.GetComponent<CarSound>();
		MainCamera.Target = m_Car.transform;
		m_CarCameras.showFixedCams = true;
		m_CarSettings.bypassABS = false;
			
		if(m_CarTelemetry)
			m_CarTelemetry.Target = Car;
	}
	
	public static Vector3 LowPassFilterAccelerometer() {
        // Exponential smoothing: each call blends the stored value toward the current reading by
        // LowPassFilterFactor.
        lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, LowPassFilterFactor);
        return lowPassValue;
    }
	
	public static bool SendInputA(CarControl Car, bool reverseRequiresStop, bool brakeRelease){
		
		Vector3 dir = LowPassFilterAccelerometer();

		// Tilt sets steering: x acceleration times sensitivity, clamped to ±1; for example 0.8 ×
		// 0.5 gives 0.4.
		float move = Mathf.Clamp(dir.x * hSliderValue, -1, 1);
	    // One signed pedal value is split in two; for example -0.4 gives forward 0 and backward
	    // 0.4.
	    float forward = Mathf.Clamp(steerValueV, 0,1);
	    float backward = -1* Mathf.Clamp(steerValueV, -1,0);
	    float handBrake = Mathf.Clamp(Input.GetAxis("Jump"),0,1);
		
		Vector2 vel = new Vector2(
	Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward),
	Vector3.Dot(Car.rigidbody.velocity, Car.transform.right));
	
		float avel = Car.rigidbody.angularVelocity.magnitude;

		// view velocity along axes
		float sqrMag = vel.x*vel.x;
		// vel.y now holds sideways speed squared; vel.x keeps its sign so the direction of travel
		// can be told.
		vel.y *= vel.y;
		
		// values to send to car
		float motor = 0;
		float brake = 0;
	
		// if car lazy, want to allow gas/brake escape
		if(sqrMag < GEARSPEEDMIN  &&   forward == 0  &&  backward == 0)
		{
			brakeRelease = true;
			Car.gearInput = 0;
		}

		// Gears change only after the car has come to rest with both pedals released; from rest,
		// the pedal pressed chooses reverse or drive.
		if( brakeRelease ){
			if( sqrMag < GEARSPEEDMIN ){
				if( backward > 0 )
					Car.gearInput = -1;
				if( forward > 0 )
					Car.gearInput = 1;
			}
			else if( vel.y < GEARSPEEDMIN && avel < GEARSPEEDMIN ) {
				// When moving straight without spinning, pressing a pedal makes the gear match the
				// direction of travel.
				if( vel.x > 0 && Car.gearInput <= 0 ){
					if( forward > 0 || backward > 0 )
						Car.gearInput = 1;
				}
				if( vel.x < 0 && Car.gearInput >= 0 ){ 
					if( forward > 0 || backward > 0 )
						Car.gearInput = -1;
				}
			}
		}
		
		// In reverse the pedals swap, so backward drives the car and forward brakes it.
		if( Car.gearInput < 0 ){
			motor = backward;
			brake = forward;
		}
		else {
			motor = forward;
			brake = backward;
		}
		
		// Any braking locks the gear until the car has rested with both pedals released again.
		if( brake > 0 )
			brakeRelease = false;

		Car.steerInput = move;
		Car.motorInput = motor;
		Car.brakeInput = brake;
		Car.handbrakeInput = handBrake;

		// Steering at exactly zero for more than 3 s in total brings up the tilt hint; any nonzero
		// steering hides it, but the total is kept.
		if(move == 0)
		{
			ResetTimerSteering += Time.deltaTime;
			
			if(ResetTimerSteering > ResetTime)
			{
			SteeringLock = true;
			}
		}else
		{
			SteeringLock = false;
		}
		
		return brakeRelease;
		
	}
	
	/// <summary>
	/// Same gear and pedal logic as SendInputA, but steering comes from the touch turn value
	/// instead of the accelerometer.
	/// </summary>
	public static bool SendInput( CarControl Car, bool reverseRequiresStop, bool brakeRelease )
	{

	    float forward = Mathf.Clamp(steerValueV, 0,1);
	    float backward = -1* Mathf.Clamp(steerValueV, -1,0);
	    float handBrake = Mathf.Clamp(Input.GetAxis("Jump"),0,1);
		
		Vector2 vel = new Vector2(
			Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward),
			Vector3.Dot(Car.rigidbody.velocity, Car.transform.right));
	
		float avel = Car.rigidbody.angularVelocity.magnitude;

		// view velocity along axes
		float sqrMag = vel.x*vel.x;
		vel.y *= vel.y;
		
		// values to send to car
		float motor = 0;
		float brake = 0;
	
		// if car lazy, want to allow gas/brake escape
		if(sqrMag < GEARSPEEDMIN  &&   forward == 0  &&  backward == 0)
		{
			brakeRelease = true;
			Car.gearInput = 0;
		}

		if( brakeRelease ){
			if( sqrMag < GEARSPEEDMIN ){
				if( backward > 0 )
					Car.gearInput = -1;
				if( forward > 0 )
					Car.gearInput = 1;
			}
			else if( vel.y < GEARSPEEDMIN && avel < GEARSPEEDMIN ) {
				if( vel.x > 0 && Car.gearInput <= 0 ){
					if( forward > 0 || backward > 0 )
						Car.gearInput = 1;
				}
				if( vel.x < 0 && Car.gearInput >= 0 ){ 
					if( forward > 0 || backward > 0 )
						Car.gearInput = -1;
				}
			}
		}
		
		if( Car.gearInput < 0 ){
			motor = backward;
			brake = forward;
		}
		else {
			motor = forward;
			brake = backward;
		}
		
		if( brake > 0 )
			brakeRelease = false;

		Car.steerInput = steerValueTurn;
		Car.motorInput = motor;
		Car.brakeInput = brake;
		Car.handbrakeInput = handBrake;
		
		return brakeRelease;
		
	}
		bool ScreenShot = true;
	
	private int warLabelFontSize = 40;
	/// <summary>
	/// Scales the 40 px base font to the screen width with integer maths; for example 1280 px gives
	/// 50 and 800 px gives 31.
	/// </summary>
	private int getScale()
	{
	    warLabelFontSize = Mathf.FloorToInt(40 * Screen.width/1024);
	    return warLabelFontSize;
    } 
	
	bool WAitMe = false;
	
	/// <summary>
	/// In any control mode other than 0 the camera moves to its next view, and then WAitMe opens
	/// the results panel after the delay.
	/// </summary>
	IEnumerator WAitMeCH(float waitTime){
		
		if(PlayerPrefs.GetInt("ControlSystem") != 0)
		{MainCamera.Next();}
		
        yield return new WaitForSeconds(waitTime);
		WAitMe = true;
		StopCoroutine("WAitMeCH");
	
    }

    /// <summary>
    /// Font sizes are recomputed every GUI call, so the text follows the current screen width.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = guiSkin;
		
		GUIStyle buttonStyle = guiSkin.GetStyle("Button");
		GUIStyle boxStyle = guiSkin.GetStyle("Box");
		GUIStyle labelStyle = guiSkin.GetStyle("Label");
		GUIStyle windowStyle = guiSkin.GetStyle("Window");
		
		buttonStyle.fontSize = getScale();
		labelStyle.fontSize = getScale();
		boxStyle.fontSize = getScale();
		windowStyle.fontSize = getScale();
		
        GUI.Label(new Rect((Screen.width * 0.31f), (Screen.height - (Screen.height *0.1f)), Screen.width * 0.22f, Screen.height *0.1f), mph + "  mph ");
		
		if(GameComplete == 2)
        {
			// The finish panel stays hidden until the delay coroutine sets WAitMe.
			if(WAitMe)
			{
			GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), FinalString);
			
			// Rating App
			
			if(GUI.Button(new Rect(E, F, G, H), "Rate Me"))
				{
					DAudio.Play();
					// timeScale is set back to 1 because pause and result states leave it slowed.
					Time.timeScale = 1f;
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fastdrive");
				}
			
			if(GUI.Button(new Rect(I, J, K, L), "Next Level"))
            {
				DAudio.Play();
				PlayerPrefs.Save();
				Time.timeScale = 1f;
                Application.LoadLevel("StoreLevelReal");
            }
				
			}
		}
		
		// Reset sits at Q and Continue at R, both higher than the result-screen buttons; Continue
		// calls PausedMe again to resume.
		if(paused)
		{
			GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "\nGAME PAUSED..");
			
			if(GUI.Button(new Rect(E, Q, G, H), "Reset"))
				{
					DAudio.Play();
					Time.timeScale = 1f;
					PlayerPrefs.Save();
					Application.LoadLevel("StoreLevelReal");
				}
			
			if(GUI.Button(new Rect(I, R, K, L), "Continue"))
            {
				DAudio.Play();
				PausedMe();
            }
			
		
		}
		
		if(GameComplete == 1)
        {
			GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "Game Over");
			
			if(GUI.Button(new Rect(E, F, G, H), "Try Again"))
				{
					DAudio.Play();
					Time.timeScale = 1f;
					PlayerPrefs.Save();
					// Try Again goes to the Loading scene when either pack flag holds its marker
					// value, and to StoreLevelReal otherwise.
					if(PlayerPrefs.GetInt("MorningServicesTrickyHighwayLevelPack") == 88)
            		{
						Application.LoadLevel("Loading");
					}
					else if(PlayerPrefs.GetInt("MorningServicesTrickyHighwayPremiumCars") == 44)
					{
						Application.LoadLevel("Loading");
					}
            		else
					{
						Application.LoadLevel("StoreLevelReal");	
					}
				}
			
			if(GUI.Button(new Rect(I, J, K, L), "Main Menu"))
            {
				DAudio.Play();
				Time.timeScale = 1f;
				PlayerPrefs.Save();
				Application.LoadLevel("Menu");
            }
        }
		
		if(GameComplete == 14)
        {
			GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "Game Over\n\nTime Out..");
			
			if(GUI.Button(new Rect(E, F, G, H), "Try Again"))
				{
					DAudio.Play();
					Time.timeScale = 1f;
					PlayerPrefs.Save();
					if(PlayerPrefs.GetInt("MorningServicesTrickyHighwayLevelPack") == 88)
            		{
						Application.LoadLevel("Loading");
					}
					else if(PlayerPrefs.GetInt("MorningServicesTrickyHighwayPremiumCars") == 44)
					{
						Application.LoadLevel("Loading");
					}
            		else
					{
						Application.LoadLevel("StoreLevelReal");	
					}
				}
			
			if(GUI.Button(new Rect(I, J, K, L), "Main Menu"))
            {
				DAudio.Play();
				Time.timeScale = 1f;
				PlayerPrefs.Save();
				Application.LoadLevel("Menu");
            }
        }
		
		 // This hint draws on top of any other panel until Close clears both the flag and its
		 // timer.
		 if(SteeringLock)
   		 {
			GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "Try holding your device in front of\nyou like a real steering wheel.\nAlso change the device orientation\nto Landscape Orientation.");
		
			if(GUI.Button(new Rect(E1, Q1, G1, H1), "Close"))
				{
					DAudio.Play();
					ResetTimerSteering = 0;
					SteeringLock = false;
				}
    	}
        if(GUI.Button(new Rect(M, N, O, P), "II"))
		{
			DAudio.Play();
			PausedMe();
		}
		
		// Reverse shows in white, forward gears in grey and neutral in green.
		GUI.contentColor = gear<0?Color.white:gear>0?new Color(0.6f, 0.6f, 0.6f):new Color(0,0.5f, 0);
		GUI.Label(new Rect((Screen.width * 0.59f), (Screen.height - (Screen.height *0.1f)), Screen.width * 0.058f, Screen.height *0.1f), carGear);
    }
	
	// Vector 2 Texture
	
	void TexturePos()
	{
		// Scene Label-1
 	    A = Screen.width * 0.1f;
        // Button and panel rectangles are fractions of the screen size taken once in Start; for
        // example a 1024×768 panel is 102.4, 192, 819.2, 384.
        B = Screen.height * 0.25f;
        C = Screen.width * 0.8f;
        D = Screen.height * 0.5f;
		
		// Close-1
		
		E = Screen.width * 0.15f;
        F = Screen.height * 0.62f;
        G = Screen.width * 0.31f;
        H = Screen.height * 0.12f;
		
		// Reset-1
		
		E1 = Screen.width * 0.35f;
        Q1 = Screen.height * 0.62f;
        G1 = Screen.width * 0.31f;
        H1 = Screen.height * 0.12f;
		
		// Continue-1
		
		I = Screen.width * 0.57f;
        J = Screen.height * 0.62f;
        K = Screen.width * 0.31f;
        L = Screen.height * 0.12f;
		
		// Pause Button-1
		
		M = Screen.width * 0.01f;
        N = Screen.height * 0.01f;
        O = Screen.width * 0.1f;
        P = Screen.height * 0.09f;
		
		// Pause Reset Button
		
		Q = Screen.height * 0.55f;
		
		// Pause Continue Button
		
		R = Screen.height * 0.55f;
	}
	
	public Material SkyMaterial;
}
