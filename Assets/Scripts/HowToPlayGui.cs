/*
 * Runs the in-game layer of a driving tutorial level: it loads the player's saved car, feeds
 * throttle, brake and steering values into that car's CarControl each frame, and draws the IMGUI
 * hint panels, pause menu, game-over and level-complete screens. Start reads PlayerPrefs, disables
 * every car and enables the chosen one, caches the sound, timer, accelerator and rain objects it
 * finds by name, and lays out the screen rectangles through TexturePos. Update runs GameCompleteA
 * whenever GameComplete is nonzero. While working is true, it also routes input through SendInput
 * or, in tilt mode, SendInputA, and rights an overturned car. Static fields carry the steering
 * values and filter state into the static input methods. OnGUI reads flags set by the tutorial
 * buttons, GameCompleteA, PausedMe and the coroutine WAitMeCH to decide which panel to show.
 */
using System.Collections;
using UnityEngine;

/// In-game GUI for the how-to-play level: tutorial hints, pause, game over
/// and level complete screens, and input handling for the selected car.
public class HowToPlayGui : MonoBehaviour {
    /// <summary>
    /// Spawn pose: PositionMe copies its position and rotation onto the selected car.
    /// </summary>
    public Transform CarPosition;
    /// <summary>
    /// Awake indexes this array with the saved SelectedCar preference, and the chosen entry's
    /// CarControl replaces Cars[0], so the saved index must lie within this array's bounds.
    /// </summary>
    public GameObject[] SelectedCars;
    private int SelectedCar;
	
	/// <summary>
	/// Threshold for the gear logic, compared against squared speeds and against the angular speed:
	/// 0.2 on a squared value means a forward speed below about 0.447 m/s counts as stopped.
	/// </summary>
	private static float GEARSPEEDMIN = 0.2f;

    public CarControl[] Cars; // Vehicle references.
    public int startupCar; // This integer selects the vehicle to use when the scene begins.
    public CameraControl MainCamera; // Camera script linked to in-game camera.

    /// <summary>
    /// Start chooses the skin by screen width: the normal skin below 960 pixels, the retina skin
    /// otherwise. OnGUI dereferences it, so whichever public skin gets picked must be assigned.
    /// </summary>
    private GUISkin guiSkin = null; // The active GUI skin
    public GUISkin guiSkinNormal = null; // The active GUI skin for low resolution
    public GUISkin guiSkinRetina = null; // The active GUI skin for high resolution

    // Private variables
    private int m_currentCar = 0; // Currently selected vehicle.
    private CarControl m_Car; // The CarControl script attached to the vehicle.
    private CarTelemetry m_CarTelemetry; // Telemetry information available on the selected vehicle
    private CarSettings m_CarSettings; // Settings for the selected vehicle (custom script)
    private CarCameras m_CarCameras; // Camera settings for the selected vehicle (custom script)
    private CarSound m_CarSound; // Audio settings for the selected vehicle (custom script)
	
    /// <summary>
    /// Carried between frames through the return value of SendInput and SendInputA: true lets the
    /// automatic gearbox pick D or R from the pedal, and it becomes false while a brake input is
    /// held.
    /// </summary>
    private bool m_bBrakeRelease = false;

    public bool reverseRequiresStop = true; //  For handling reverse input.
    /// <summary>
    /// Pedal value: positive is read as throttle (0..1) and negative as brake or reverse. Update
    /// copies it into steerValueV each frame.
    /// </summary>
    public float GetSteeringInput; //For steering wheel
    /// <summary>
    /// Button steering value, copied into steerValueTurn and sent unchanged as steerInput in button
    /// mode.
    /// </summary>
    public float GetTurnInput;
    /// <summary>
    /// Static copies so that the static SendInput and SendInputA can read the current inputs.
    /// </summary>
    private static float steerValueTurn;
    private static float steerValueV;
    /// <summary>
    /// Tilt gain loaded from the Accelerometer preference; it multiplies the filtered x
    /// acceleration before the result is clamped to -1..1.
    /// </summary>
    private static float hSliderValue = 0.0F;
    /// <summary>
    /// Outcome code: 0 while playing, 1 game over, 2 finished, 4 finished with missed checkpoints.
    /// Any nonzero value makes Update call GameCompleteA every frame.
    /// </summary>
    public int GameComplete;
    public bool working = true; // While false, player input is not sent to the car.
    public bool paused = false;
    /// <summary>
    /// While true, OnGUI shows the missed-checkpoints panel with Try Again and Main Menu.
    /// </summary>
    public bool Missed = false;
    /// <summary>
    /// WAitMeCH sets this after its delay; the finish panels for GameComplete 2 and 4 are drawn
    /// only once it is true.
    /// </summary>
    private bool WAitMe =false;
    /// <summary>
    /// Tutorial steps A, B, C, E and F are shown in that order; each Next button clears its own
    /// flag and sets the following one.
    /// </summary>
    public bool StartA = true;
    public bool StartB = false;
    public bool StartC = false;
    public bool StartE = false;
    public bool StartF = false;
    public bool StartG = false;
    /// <summary>
    /// Running total of tutorial progress. The Next buttons add 1, 2, 3, 4 and 5, giving 1, 3, 6,
    /// 10 and 15, while Skip sets 17, so a value of 15 or more means the tutorial is closed.
    /// </summary>
    public int StartCount = 0;
    private static int Accelerometer;
    /// <summary>
    /// Finish time. GameCompleteA adds a 20 s penalty to it for GameComplete 4 and stores it under
    /// the level's YT key.
    /// </summary>
    public float YourTime;
    public string YourTimeString;
    public float BestTime;
    public string BestTimeString;
    public string FinalString;
    float A;
    float B;
    float C;
    float D;
    float E;
    float F;
    float G;
    float H;
    float Z1;
    float E1;
    float Q1;
    float G1;
    float G2;
    float H1;
    float I;
    float J;
    float K;
    float L;
    float M;
    float N;
    float O;
    float P;
    float Q;
    float R;
    float S;
    float T;
    float U;
    float V;
    float W;
    float X;
    float Y;
    float Z;
    /// <summary>
    /// Clip for DAudio, the button-click source that Start creates at the saved AudioV volume.
    /// </summary>
    public AudioClip DA;
    private float DVolume;
    AudioSource DAudio;
    GameObject MainA;
    HowToPlayAudio AudioHandlerV;
    /// <summary>
    /// Whole miles per hour shown in OnGUI, computed from SpeedMS times 2.237.
    /// </summary>
    private float mph=0f;
    /// <summary>
    /// Filter state kept across frames; Start seeds it with the current acceleration so that the
    /// filter does not begin from zero.
    /// </summary>
    private static Vector3 lowPassValue = Vector3.zero;
    private float AccelerometerUpdateInterval = 1.0f / 30.0f;
    private float LowPassKernelWidthInSeconds = 0.1f;
	/// <summary>
	/// Lerp weight applied on each call; Start sets it to (1/30)/0.2 = 0.1667 in tilt mode.
	/// </summary>
	private static float LowPassFilterFactor;
	
	//For Bounce
	private float ResetTimer=0f;
	/// <summary>
	/// Time accumulated while the tilt steering value is exactly zero. Once it passes ResetTime it
	/// raises SteeringLock, which OnGUI turns into a hint. Only the hint's Close button resets it
	/// to zero.
	/// </summary>
	private static float ResetTimerSteering=0f;
	/// <summary>
	/// Shared three-second limit for both the flip reset and the steering hint.
	/// </summary>
	private static float ResetTime=3f;
	private static bool SteeringLock =false;

    //For Speedo
    public float SpeedMS;
    
    GameObject Main;
    /// <summary>
    /// Timer.working and AcceleratorH.working are switched on when the tutorial is closed or
    /// skipped, and Timer.working is switched off at the finish.
    /// </summary>
    AcceleratorH AcceleratorH;
    GameObject MainB;
    HowToPlayTimer Timer;
    GameObject Rain;
	RainSound RainSound;
	
	//For tilt control
	private static bool tiltControl = false;
	
	//For Sky
	public Material SkyMaterial;

    /// <summary>
    /// Returns our currently selected car.
    /// Any other script that needs to access attributes of the selected car
    /// should call this function.
    /// </summary>
    /// <returns>The currently selected car.</returns>
    public CarControl getSelectedCar() {
        // Start clamps m_currentCar and SwitchCar wraps it, so it stays a valid index once Start
        // has run.
        return Cars[m_currentCar];
    }

    /// <summary>
    /// Runs before Start, so Cars[0] already holds the saved car by the time Start disables and
    /// selects cars.
    /// </summary>
    void Awake() {
        // Removes the menu scene's music object if it is present in this scene.
        if (GameObject.FindGameObjectWithTag("MenuMusic"))
        {
            Destroy(GameObject.FindGameObjectWithTag("MenuMusic"));
        }
        SelectedCar = PlayerPrefs.GetInt("SelectedCar");
        // Overwrites slot 0 in place; the other Cars entries stay as they were set in the
        // inspector.
        Cars[0] = SelectedCars[SelectedCar].GetComponent<CarControl>();
    }// End function Awake()

    void Start() {
        WAitMe = false;
		
		// Re-arms the one-shot guard that GameCompleteA uses to start WAitMeCH and to apply the
		// penalty.
		ScreenShot = true;
		
		// ControlSystem 0 means button steering; 2 means tilt steering, with the low-pass filter
		// set up below.
		if(PlayerPrefs.GetInt("ControlSystem") == 0)
		{
			tiltControl = false;
		}
		
		if(PlayerPrefs.GetInt("ControlSystem") == 2)
		{
			tiltControl = true;
			
			AccelerometerUpdateInterval = 1.0f / 30.0f;
			LowPassKernelWidthInSeconds = 0.2f;
			LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds; // tweakable
			lowPassValue = Input.acceleration;
		}
		
		if(Screen.width<960.0f)
		{
			guiSkin = guiSkinNormal;
		}
		else
		{
			guiSkin = guiSkinRetina;
		}
		
		GameComplete = 0;
        working = true;
        // EldazaSEL overwrites startupCar with the saved SelectedCar index and loads the tilt
        // sensitivity, so the inspector value of startupCar never reaches the clamp below.
        paused = false; EldazaSEL();
        // Use ''dynamic'' script linkage to access ''CarTelemetry''.
        m_CarTelemetry = GetComponent(typeof(CarTelemetry)) as CarTelemetry;

        // The clamp only guards the top: with a single car, any saved index of 1 or more lands on
        // 0, the slot that Awake replaced.
        m_currentCar = startupCar;
        if (m_currentCar >= Cars.Length) {
            m_currentCar = Cars.Length - 1;
        }// End if

        // Disable all vehicles in the scene.
        for (int i = 0; i < Cars.Length; i++) DisableCar(Cars[i]);

        // Select our default car.
        SelectCar(Cars[m_currentCar]);
        // The layout must be computed before the first OnGUI, which uses these rectangles.
        TexturePos();
        DVolume = PlayerPrefs.GetFloat("AudioV");
        // Button-click sound, played by the GUI button handlers.
        DAudio = gameObject.AddComponent<AudioSource>();
        DAudio.loop = false;
        DAudio.playOnAwake = false;
        DAudio.clip = DA;
        DAudio.volume = DVolume;
        
        // These objects are looked up by name. If AudioHandlerV, Accelerator or HowToPlayTimer is
        // absent, the following GetComponent call throws. LightRain is optional and guarded.
        MainA = GameObject.Find("AudioHandlerV");
        AudioHandlerV = MainA.GetComponent<HowToPlayAudio>();
		
        Main = GameObject.Find("Accelerator");
        AcceleratorH = Main.GetComponent<AcceleratorH>();

        Rain = GameObject.Find("LightRain");
        if (Rain)
        {
		RainSound = Rain.GetComponent<RainSound>(); }
        
        MainB = GameObject.Find("HowToPlayTimer");
        Timer = MainB.GetComponent<HowToPlayTimer>();


        // Places the car at CarPosition with zero velocity and then calls its CarDamage bounce.
        // Both calls need m_Car, which SelectCar set above.
        PositionMe();
        Repair();

        // Makes a *fake* fog effect.
        RenderSettings.fogColor = new Color(64f / 255.0f, 73f / 255.0f, 88f / 255.0f);
        RenderSettings.fogDensity = 0.014f;
        RenderSettings.fog = true;
        RenderSettings.skybox = SkyMaterial;
        // The level checks run in sequence and overwrite each other. The final if/else sets Enable
        // and 2x antialiasing in both arms, so those are the values left after Start at every
        // quality level.
        int quality=QualitySettings.GetQualityLevel();
      
        if (quality > 5)
        {
               
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
               
        }
        QualitySettings.antiAliasing = 4;
           
        if (quality == 5)
        {
              
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
              
        }
        QualitySettings.antiAliasing = 4;
           
        if (quality == 4)
        {
               
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
               
        }

        QualitySettings.antiAliasing = 2;

        if (quality == 3)
        {
           
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            
        }
        QualitySettings.antiAliasing = 2;
           
        if (quality <3)
        {
            
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            
            QualitySettings.antiAliasing = 2;
        }
        else
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            QualitySettings.antiAliasing = 2;
        }
    } // End function Start()

    /// <summary>
    /// Toggles pause, but only while GameComplete is 0. A Time.timeScale of exactly 1 is read as
    /// running. Pausing slows time to 0.0005 rather than 0, and resuming sets it back to 1.
    /// </summary>
    public void PausedMe()
    {
        if (GameComplete == 0)
        {
            if (Time.timeScale == 1.0f)
            {
                System.GC.Collect();
                paused = true;
                if (m_CarSound)
                {
                    m_CarSound.pausedMe = true;
                    m_CarSound.PausedV();
                }
                // OnlyOnce records which handler source was playing when paused, so the resume
                // branch below restarts DAudio when it is 1 and AAudio otherwise.
                if (AudioHandlerV.DAudio.isPlaying)
                {
                    AudioHandlerV.OnlyOnce = 1;
                    AudioHandlerV.DAudio.Pause();

                }
                else
                {
                    AudioHandlerV.AAudio.Pause();
                }
                if (Rain)
                {
                    RainSound.DAudio.Pause();
                }
                // Near-zero scale: physics and scaled waits almost stop, while OnGUI keeps drawing
                // the pause panel.
                Time.timeScale = 0.0005f;
            }
            else
            {
                Time.timeScale = 1.0f;
               
                if (m_CarSound)
                {
                    m_CarSound.pausedMe = false;
                    m_CarSound.PausedV();
                }
                if (AudioHandlerV.OnlyOnce == 1)
                {

                    AudioHandlerV.DAudio.Play();
                }
                else
                {
                    AudioHandlerV.AAudio.Play();
                }
                if (Rain)
                {
                    RainSound.DAudio.Play();
                }
                paused = false;
            } 
        } 
    } 
    /// <summary>
    /// Update calls this every frame while GameComplete is nonzero, so each branch reruns every
    /// frame. The ScreenShot guard limits the coroutine start and the penalty to a single run.
    /// </summary>
    private void GameCompleteA()
    {
        // Game over: stops input, brakes the car, silences the engine sound and nearly freezes
        // time.
        if (GameComplete == 1)
        {

            working = false;
            DisableCar(Cars[0]);
            steerValueV = 0.0f;
            AudioHandlerV.AAudio.Stop();
            if (m_CarSound)
            {
                m_CarSound.pausedMe = true;
                m_CarSound.PausedV();
            }
            Time.timeScale = 0.0005f;
        }

        if (GameComplete == 2)
        {
        // First frame only: starts WAitMeCH, which reveals the result panel after 3.5 s.
        if(ScreenShot)
        {
		StartCoroutine("WAitMeCH", 3.5f);  
		ScreenShot = false;
		} 
            working = false;
            DisableCar(Cars[0]);
            steerValueV = 0.0f;
            AudioHandlerV.AAudio.Stop();
            Timer.working = false;
            // Unlocked progress keeps the highest LevelSelected value reached.
            int LS = PlayerPrefs.GetInt("LevelSelected");
            if (LS > PlayerPrefs.GetInt("TrickyHighwayLevel"))
            {
                PlayerPrefs.SetInt("TrickyHighwayLevel", LS);
            }
            // Keys are prefixed with the current scene name, so each level keeps its own best
            // time, last time and completion flag.
            string ST = Application.loadedLevelName + "ST";
            string YT = Application.loadedLevelName + "YT";
            string COMPLETED = Application.loadedLevelName + "Completed";
            PlayerPrefs.SetInt(COMPLETED, 88);

            if (PlayerPrefs.HasKey(ST))
            {
                BestTime = PlayerPrefs.GetFloat(ST);
            }
            else
            {
                // With no stored best, 200 s acts as the best time to beat.
                BestTime = 200.0f;
            }
            PlayerPrefs.SetFloat(YT, YourTime);
            

            // A new best needs a time over 20 s that is also lower than the stored best. For
            // example, 95.3 against the default 200 becomes the new best and is saved, together
            // with the level's Bool key.
            if (YourTime > 20.0f && BestTime > YourTime)
            {
                BestTime = YourTime;
                PlayerPrefs.SetFloat(ST, YourTime);
		string BOOL = Application.loadedLevelName + "Bool";
		PlayerPrefs.SetInt(BOOL, 10);
            }
                BestTimeString = BestTime.ToString();
            // Times of 2000 s or more are shown as text instead of a number.
            if (YourTime < 2000.0f)
            {
                FinalString = "Congratulations..!!!!\n\nYour " + YourTimeString + " sec\nBest Time:   " + BestTimeString + " sec";

            }
            else
            {
                FinalString = "Congratulations..!!!!\n\nYour Time : Very Long Time\nBest Time:   " + BestTimeString + " sec";

            }
            PlayerPrefs.Save();
        }

        if (GameComplete == 4)
        {
        if(ScreenShot)
        {
		StartCoroutine("WAitMeCH", 3.5f);  
		ScreenShot = false;
		// Sits inside the one-shot guard, so the 20 s penalty is added only once: 80 s becomes 100
		// s.
		YourTime = YourTime + 20.0f;
		} 
            working = false;
            DisableCar(Cars[0]);
            steerValueV = 0.0f;
            AudioHandlerV.AAudio.Stop();
            Timer.working = false;
            int LS = PlayerPrefs.GetInt("LevelSelected");
            if (LS > PlayerPrefs.GetInt("TrickyHighwayLevel"))
            {
                PlayerPrefs.SetInt("TrickyHighwayLevel", LS);
            }
            string ST = Application.loadedLevelName + "ST";
            string YT = Application.loadedLevelName + "YT";
            string COMPLETED = Application.loadedLevelName + "Completed";
            PlayerPrefs.SetInt(COMPLETED, 88);

            if (PlayerPrefs.HasKey(ST))
            {
                BestTime = PlayerPrefs.GetFloat(ST);
            }
            else
            {
                BestTime = 200.0f;
            }
            // Rebuilt after the penalty so that the displayed time includes it.
            YourTimeString = "Time :  " + YourTime.ToString();
            PlayerPrefs.SetFloat(YT, YourTime);
            

            if (YourTime > 20.0f && BestTime > YourTime)
            {
                BestTime = YourTime;
                PlayerPrefs.SetFloat(ST, YourTime);
		string BOOL = Application.loadedLevelName + "Bool";
		PlayerPrefs.SetInt(BOOL, 10);
            }
                BestTimeString = BestTime.ToString();
            if (YourTime < 2000.0f)
            {
              FinalString = "Missed checkpoints\nPenalty : 20 sec\nYour " + YourTimeString + " sec\nBest Time:   " + BestTimeString + " sec";

            }
            else
            {
                FinalString = "Missed checkpoints\nPenalty : 20 sec\nYour Time : Very Long Time\nBest Time:   " + BestTimeString + " sec";

            }
            PlayerPrefs.Save();
        }
    } // End function GameCompleteA()
    
    /// <summary>
    /// Teleports the selected car to CarPosition and zeroes its linear velocity; angular velocity
    /// is left untouched.
    /// </summary>
    public void PositionMe()
    {
       
        m_Car.transform.position = CarPosition.position;
        m_Car.transform.rotation = CarPosition.rotation;
        m_Car.rigidbody.velocity = Vector3.zero;

    }
    /// <summary>
    /// Calls DoBounce on the car's CarDamage when one is attached; a car without it is left alone.
    /// </summary>
    public void Repair()
    {
         CarDamage cd = m_Car.GetComponent<CarDamage>();
        if (cd)
        {
        cd.DoBounce();
        }
	}
	/// <summary>
	/// Loads the saved car index into startupCar and the tilt gain into hSliderValue.
	/// </summary>
	private void EldazaSEL()
	{
		startupCar = PlayerPrefs.GetInt("SelectedCar");
		hSliderValue = PlayerPrefs.GetFloat("Accelerometer");
	
	}
    /// <summary>
    /// Order within each frame: outcome handling, then input, then the flip check. Input and the
    /// flip check are skipped once working is false.
    /// </summary>
    void Update() {
        if (GameComplete > 0)
        {
            GameCompleteA();
        }

        if (working == true) {
            steerValueTurn = GetTurnInput;
            steerValueV = GetSteeringInput;

            if(!tiltControl)
			{
				m_bBrakeRelease = SendInput(m_Car, reverseRequiresStop, m_bBrakeRelease);
			}
			else
			{
				m_bBrakeRelease = SendInputA(m_Car, reverseRequiresStop, m_bBrakeRelease);
			}
			
			// Projects the velocity onto the car's forward and right axes and takes the length, so
			// vertical motion in the car's frame is left out.
			SpeedMS = new Vector2(Vector3.Dot(m_Car.rigidbody.velocity, m_Car.transform.forward), Vector3.Dot(m_Car.rigidbody.velocity, m_Car.transform.right)).magnitude;
            if (SpeedMS < 1)
            {
                // eulerAngles.z lies in 0..360; a roll strictly between 88 and 272 degrees means
                // the car is on its side or roof.
                if (m_Car.transform.eulerAngles.z > 88f)
                {
                    if (m_Car.transform.eulerAngles.z < 272f)
                    {
                        // ResetTimer builds up over every frame the car sits overturned and nearly
                        // still. FlipCar is called once the total passes ResetTime (3 s), and the
                        // count starts again.
                        ResetTimer += Time.deltaTime;
                        if (ResetTimer > ResetTime)
                        {
                            m_Car.FlipCar();
                            ResetTimer = 0;
                        }
                    }
                }
            }
        }// End if
    }// End function Update()

    // Handles switching of cars (call function with parameter -1 or 1 for switching direction).
    private void SwitchCar(int iDir) {
        // Steps the index by one and wraps it at either end. Mathf.Sign turns any positive iDir
        // into +1 and any negative one into -1, and returns 1 for zero, so 0 also steps forward.
        if (Cars.Length < 2) return; // Cannot switch if only one car Game Object.
        // Disable the existing car (to be switched away from)
        DisableCar(Cars[m_currentCar]);
        // Adjust our vehicle index by the specified value.
        m_currentCar += (int)Mathf.Sign(iDir);
        // Wrap around if we exceed the array bounds.
        if (m_currentCar < 0) {
            m_currentCar = Cars.Length - 1;
        } else if (m_currentCar >= Cars.Length) {
            m_currentCar = 0;
        }
        // Enable the new car (that we switched to).
        SelectCar(Cars[m_currentCar]);
    }// End function SwitchCar()

    // This function turns off a specified Car object.
    private void DisableCar(CarControl Car) {
        // Sets full brake and zero throttle, turns on bypassABS when CarSettings is present, and
        // stops the car from reading its own input, which holds the car still.
        Car.motorInput = 0;
        Car.brakeInput = 1; //Do not allow the car to roll!
        CarSettings CarSettings = Car.GetComponent<CarSettings>();
        if (CarSettings) CarSettings.bypassABS = true;
        Car.readUserInput = false;
    }// End function DisableCar()

    // This function enables control of a specified Car object.
    private void SelectCar(CarControl Car) {
        // On a switch, the camera's Target2 takes the old car's look-at point before m_CarCameras
        // is replaced. On the first call from Start, m_Car is null and this step is skipped.
        if (m_Car){
          MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
            
        }

        // Set our car to the new vehicle.
        m_Car = Car;
        // Obtain CarSettings using it's linkage in the Car Game Object.
        m_CarSettings = m_Car.GetComponent<CarSettings>();
        // Obtain CarCameras using it's linkage in the Car Game Object.
        m_CarCameras = m_Car.GetComponent<CarCameras>();
        // Obtain CarSound using it's linkage in the Car Game Object.
        m_CarSound = m_Car.GetComponent<CarSound>();

        // Link camera to currently selected Car.
        MainCamera.Target = m_Car.transform;
        // The car must carry CarCameras and CarSettings; if either is absent, these lines throw.
        m_CarCameras.showFixedCams = true;

        // Remember to enable our car.
        m_CarSettings.bypassABS = false;
        // Telemetry is optional; it follows the new car only when the component exists on this
        // object.
        if (m_CarTelemetry) {
            m_CarTelemetry.Target = Car;
        }
    }// End function SelectCar()
	/// <summary>
	/// Static exponential smoothing: each call moves the stored value by LowPassFilterFactor of the
	/// distance toward the current reading. With a factor of 1/6, a jump from 0 to 0.6 in x reads
	/// 0.1, then about 0.183, and so on. SendInputA calls it once per frame.
	/// </summary>
	public static Vector3 LowPassFilterAccelerometer()
	{
		// uniform low pass filter (basic versio without elapsed time)
		// http://en.wikipedia.org/wiki/Low-pass_filter#Algorithmic_implementation
		// http://en.wikipedia.org/wiki/Low-pass_filter#Simple_infinite_impulse_response_filter
		
		lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, LowPassFilterFactor);
		
		return lowPassValue;
	}
	
	public static bool SendInputA(CarControl Car, bool reverseRequiresStop, bool brakeRelease)	// for accelerometer
	{
		Vector3 dir = LowPassFilterAccelerometer();
		
		// Tilt steering is the filtered x acceleration times the saved gain, clamped. For example,
		// x 0.3 with gain 2 gives 0.6, while with gain 5 it saturates at 1.
		float move = Mathf.Clamp(dir.x * hSliderValue, -1f, 1f);
        float accel = Mathf.Clamp(steerValueV, 0, 1);
        float brake = -1 * Mathf.Clamp(steerValueV, -1, 0);
        // The handbrake comes from the Jump input axis, clamped to 0..1.
        float handbrake = Mathf.Clamp(Input.GetAxis("Jump"), 0f, 1f);
		
        // Uses the same gearbox and pedal-swap logic as SendInput; see the comments there.
        float x = Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward);
        float y = Vector3.Dot(Car.rigidbody.velocity, Car.transform.right);
        float a = Car.rigidbody.angularVelocity.magnitude;
        float x2 = x * x;
        y = y * y;
		
		float motorInput = 0f;
        float brakeInput = 0f;
		
		// No one is on the gas
        if (x2 < GEARSPEEDMIN && accel == 0f && brake == 0f)
        {
            brakeRelease = true;
            Car.gearInput = 0; // Force neutral
        } // End if

        if (brakeRelease)
        {
            // Automatic transmission
            if (x2 < GEARSPEEDMIN)
            { // From stop
                if (brake > 0f) Car.gearInput = -1; // From stop, brake is R
                if (accel > 0f) Car.gearInput = 1; // From stop gas is D
            } // Endif
            else if (y < GEARSPEEDMIN && a < GEARSPEEDMIN)
            { // Change gears
                if (x > 0 && Car.gearInput <= 0)
                { // Drive forward
                    if (accel > 0 || brake > 0) Car.gearInput = 1; // D
                 }

                if (x < 0 && Car.gearInput >= 0)
                { // Drive backward
                    if (accel > 0 || brake > 0) Car.gearInput = -1; // R
                } // End if
            } // End if
        } // End if

        // Determine which brake input corresponds to the (possibly) currently transmission gear,
        // rather than the physical input.
        if (Car.gearInput < 0)
        { /* R */
            motorInput = brake; brakeInput = accel;
        }
        else
        { /* NR */
            motorInput = accel; brakeInput = brake;
        }
        if (brakeInput > 0) brakeRelease = false; // No need to auto-release brake input from active user control

        Car.steerInput = move;
        Car.motorInput = motorInput;
        Car.brakeInput = brakeInput;
        Car.handbrakeInput = handbrake;
		
		// Exactly zero steering adds the frame time to ResetTimerSteering, and the lock is set
		// once that total passes ResetTime. Nonzero steering clears the lock but does not reset
		// the accumulated time.
		if(move==0f)
		{
			ResetTimerSteering += Time.deltaTime;
			if(ResetTimerSteering>ResetTime)
			{
				SteeringLock =true;
			}
		}
		else
		{
			SteeringLock=false;
		}

        return brakeRelease;
    }// End function SendInputA()

    // Sends GUI based input to the Car object's input-based script entries.
    public static bool SendInput(CarControl Car, bool reverseRequiresStop, bool brakeRelease) {
        // Splits the single pedal value: 0.7 gives accel 0.7 and brake 0, while -0.6 gives accel 0
        // and brake 0.6.
        float accel = Mathf.Clamp(steerValueV, 0, 1); // How much we are accelerating.
        float brake = -1 * Mathf.Clamp(steerValueV, -1, 0); // How much we are braking.
        float handbrake = Mathf.Clamp(Input.GetAxis("Jump"), 0f, 1f); // Am I applying the handbrake (handling).

        // Calculations for different gearing types.
        float x = Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward);
        float y = Vector3.Dot(Car.rigidbody.velocity, Car.transform.right);
        float a = Car.rigidbody.angularVelocity.magnitude;
        float x2 = x * x;
        y = y * y;

        float motorInput = 0f;
        float brakeInput = 0f;

        // Stopped with no pedal pressed: shift to neutral and let the next pedal press choose a
        // direction.
        if (x2 < GEARSPEEDMIN && accel == 0f && brake == 0f)
        {
            brakeRelease = true;
            Car.gearInput = 0; // Force neutral
        } // End if

        if (brakeRelease)
        {
            // Automatic transmission
            if (x2 < GEARSPEEDMIN)
            { // From stop
                // From a stop, the pedal sign picks the gear: -0.6 selects R and 0.7 selects D.
                if (brake > 0f) Car.gearInput = -1; // From stop, brake is R
                if (accel > 0f) Car.gearInput = 1; // From stop gas is D
            } // Endif
            else if (y < GEARSPEEDMIN && a < GEARSPEEDMIN)
            { // Change gears
                // While rolling nearly straight, with little sideways or angular motion, pressing
                // either pedal puts the gearbox into the gear that matches the direction of
                // travel.
                if (x > 0 && Car.gearInput <= 0)
                { // Drive forward
                    if (accel > 0 || brake > 0) Car.gearInput = 1; // D
                 }

                if (x < 0 && Car.gearInput >= 0)
                { // Drive backward
                    if (accel > 0 || brake > 0) Car.gearInput = -1; // R
                } // End if
            } // End if
        } // End if

        // Determine which brake input corresponds to the (possibly) currently transmission gear,
        // rather than the physical input.
        if (Car.gearInput < 0)
        { /* R */
            // In reverse the pedals swap, so the brake value drives the motor and the throttle
            // value brakes. Example: stopped with the pedal at -0.6 gives R, then motorInput 0.6
            // and brakeInput 0, so the car backs up.
            motorInput = brake; brakeInput = accel;
        }
        else
        { /* NR */
            motorInput = accel; brakeInput = brake;
        }
        if (brakeInput > 0) brakeRelease = false; // No need to auto-release brake input from active user control
		
        // Button steering is passed through exactly as GetTurnInput set it, with no filtering or
        // clamping.
        Car.steerInput = steerValueTurn;
        Car.motorInput = motorInput;
        Car.brakeInput = brakeInput;
        Car.handbrakeInput = handbrake;

        return brakeRelease;
    }// End function SendInput()

    private int getScale() {
		// 40 * Screen.width / 1024 uses integer arithmetic, so it truncates before FloorToInt
		// runs: a width of 1280 gives 50 and a width of 800 gives 31.
		warLabelFontSize = Mathf.FloorToInt(40 * Screen.width / 1024);
        return warLabelFontSize;
    }
    /// <summary>
    /// Started by name from GameCompleteA so that StopCoroutine can stop it by the same name. For
    /// any ControlSystem other than 0, it first calls MainCamera.Next, then waits 3.5 s of scaled
    /// time before setting WAitMe.
    /// </summary>
    IEnumerator WAitMeCH(float waitTime)
        {
        if(PlayerPrefs.GetInt("ControlSystem") != 0)
        {
        MainCamera.Next();
        }
	yield return new WaitForSeconds(waitTime);
            WAitMe = true;
            StopCoroutine("WAitMeCH");
        }
	
	private bool ScreenShot = true;
	
	private int warLabelFontSize = 40;
	
    void OnGUI() {
        GUI.skin = guiSkin;
		
		GUIStyle ButtonGuiStyle = guiSkin.GetStyle("Button");
		GUIStyle BoxGuiStyle = guiSkin.GetStyle("Box");
		GUIStyle LabelGuiStyle = guiSkin.GetStyle("Label");
		GUIStyle WindowGuiStyle = guiSkin.GetStyle("Window");
			
			// GetStyle returns the skin's own style objects, so these font sizes are written into
			// the shared GUISkin on every frame.
			ButtonGuiStyle.fontSize = getScale();
			LabelGuiStyle.fontSize = getScale();
			BoxGuiStyle.fontSize = getScale();
			WindowGuiStyle.fontSize = getScale();
        // 2.237 converts m/s to mph: 20 m/s shows as 45 mph.
        mph = Mathf.RoundToInt(SpeedMS * 2.237f);
        
        GUI.Label(new Rect(Screen.width * 0.31f, Screen.height - Screen.height * 0.1f, Screen.width * 0.22f, Screen.height * 0.1f), mph + "  mph ");
        
        // Panels are drawn in code order, so when several flags are set at once, later panels such
        // as pause, game over and the steering hint appear over earlier ones.
        if (StartA)
        {
            GUI.Label(new Rect(A, B, C, D), string.Empty);
			if(tiltControl)
			{
            GUI.Box(new Rect(A, B, C, D), "You can control Car speed by using\nAccelerator at the Bottom Right\nCorner and Brake/Reverse at the\nBottom Left Corner of the screen.");
			}
			else
			{
			GUI.Box(new Rect(A, B, C, D), "You can control Car by using\nAccelerator & Brake/Reverse at the\nBottom Right Corner of the screen.");
			}
            
            if (GUI.Button(new Rect(E1, Q1, G1, H1), "Next >>"))
            {
                StartCount = 1;
                StartA = false;
                DAudio.Play();
                StartB = true;
            }
            // Skip from any step clears all step flags, sets StartCount to 17, and starts the
            // timer and the accelerator, just as closing step F does.
            if (GUI.Button(new Rect(Z1, Q1, G2, H1), "Skip"))
            {
                StartCount = 17;
                StartA = false;
                StartB = false;
                StartC = false;
                StartE = false;
                StartF = false;
                Timer.working = true;
                AcceleratorH.working = true;
                DAudio.Play();
            }
        }

        if (StartB)
        {
            GUI.Label(new Rect(A, B, C, D), string.Empty);
            if(tiltControl)
			{
            GUI.Box(new Rect(A, B, C, D), "Steer the Car by holding device\nin front of you like steering wheel\nand tilting it Left to turn left\nor Right to turn right.");
			}
			else
			{
			GUI.Box(new Rect(A, B, C, D), "Steer the Car by using\nLeft and Right arrows at the\nBottom Right Corner of the screen.");
			}
            if (GUI.Button(new Rect(E1, Q1, G1, H1), "Next >>"))
            {
                StartCount = StartCount + 2;
                StartB = false;
                DAudio.Play();
                StartC = true;
            }
            if (GUI.Button(new Rect(Z1, Q1, G2, H1), "Skip"))
            {
                StartCount = 17;
                StartA = false;
                StartB = false;
                StartC = false;
                StartE = false;
                StartF = false;
                Timer.working = true;
                AcceleratorH.working = true;
                DAudio.Play();
            }
        }
        if (StartC)
        {
            GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D),"You can change Graphics quality,\nSteering Sensitivity and\nSteering Control System from\nthe Options in the Main Menu.  ");
            if (GUI.Button(new Rect(E1, Q1, G1, H1), "Next >>"))
            {
                StartCount = StartCount + 3;
                StartC = false;
                DAudio.Play();
                StartE = true;
            }
            if (GUI.Button(new Rect(Z1, Q1, G2, H1), "Skip"))
            {
                StartCount = 17;
                StartA = false;
                StartB = false;
                StartC = false;
                StartE = false;
                StartF = false;
                Timer.working = true;
                AcceleratorH.working = true;
                DAudio.Play();
            }
        }
        if (StartE)
        {
            GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "You can change camera angle using\nCamera button on the Top Right\ncorner of the screen. Pause button\nis on the Top Left corner.");
            if (GUI.Button(new Rect(E1, Q1, G1, H1), "Next >>"))
            {
                StartCount = StartCount + 4;
                StartE = false;
                DAudio.Play();
                StartF = true;
            }
            if (GUI.Button(new Rect(Z1, Q1, G2, H1), "Skip"))
            {
                StartCount = 17;
                StartA = false;
                StartB = false;
                StartC = false;
                StartE = false;
                StartF = false;
                Timer.working = true;
                AcceleratorH.working = true;
                DAudio.Play();
            }

        }
        if (StartF)
        {
            GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "Please drive the Car to the position\nof the Arrow and Follow the\nArrow to the Finish Line\nas it changes its position.");
            if (GUI.Button(new Rect(E1, Q1, G1, H1), "Close"))
            {
                StartCount = StartCount + 5;
                StartF = false;
                AcceleratorH.working = true;
                DAudio.Play();
                Timer.working = true;
            }
            if (GUI.Button(new Rect(Z1, Q1, G2, H1), "Skip"))
            {
                StartCount = 17;
                StartA = false;
                StartB = false;
                StartC = false;
                StartE = false;
                StartF = false;
                Timer.working = true;
                AcceleratorH.working = true;
                DAudio.Play();
            }
        }

        // Try Again and Main Menu restore normal time before loading, because the pause and
        // game-over paths leave timeScale near zero.
        if (Missed)
        {
            GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "\nYou Missed\nSome Checkpoints..");
            if (GUI.Button(new Rect(E, F, G, H), "Try Again"))
            {
                Time.timeScale = 1.0f;
                DAudio.Play();
                Missed = false;
                Application.LoadLevel("Loading");
            }
            if (GUI.Button(new Rect(I, J, K, L), "Main Menu"))
            {
                Time.timeScale = 1.0f;
                DAudio.Play();
                Missed = false;
                Application.LoadLevel("Menu");
            }
        }
        // The finish panels wait for WAitMe, which WAitMeCH sets 3.5 s after the finish.
        if (GameComplete == 2)
        {
        if(WAitMe){
            GUI.Label(new Rect(A, B, C, D), string.Empty);
		GUI.Box(new Rect(A, B, C, D), FinalString);
            if (GUI.Button(new Rect(E, F, G, H), "Rate Me"))
            {
                DAudio.Play();
                Time.timeScale = 1.0f;
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fastdrive");
            }
            // Next Level saves the preferences and then loads the StoreLevelReal scene at normal
            // time.
            if (GUI.Button(new Rect(I, J, K, L), "Next Level"))
            {
                DAudio.Play();
                Time.timeScale = 1.0f;
                PlayerPrefs.Save();
		        Application.LoadLevel("StoreLevelReal");
            }
		}
        }
        if (GameComplete == 4)
        {
        if(WAitMe){
            GUI.Label(new Rect(A, B, C, D), string.Empty);
		GUI.Box(new Rect(A, B, C, D), FinalString);
            if (GUI.Button(new Rect(E, F, G, H), "Rate Me"))
            {
                DAudio.Play();
                Time.timeScale = 1.0f;
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fastdrive");
            }
            if (GUI.Button(new Rect(I, J, K, L), "Next Level"))
            {
                DAudio.Play();
                Time.timeScale = 1.0f;
                PlayerPrefs.Save();
		Application.LoadLevel("StoreLevelReal");
            }
		}
        }

        if (paused)
        {
            GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "\nGAME PAUSED..");
            // Reset loads StoreLevelReal at normal time. Continue calls PausedMe, which resumes
            // play because timeScale is not 1.
            if (GUI.Button(new Rect(E, Q, G, H), "Reset"))
            {
                DAudio.Play();
                Time.timeScale = 1.0f;
                PlayerPrefs.Save();
		Application.LoadLevel("StoreLevelReal");
            }
            if (GUI.Button(new Rect(I, R, K, L), "Continue"))
            {
                DAudio.Play();
                PausedMe();
            }
        }
        // Game-over panel; GameCompleteA has already stopped the car and slowed time.
        if (GameComplete == 1)
        {
            GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "Game Over");
            if (GUI.Button(new Rect(E, F, G, H), "Try Again"))
            {
                DAudio.Play();
                Time.timeScale = 1.0f;
                PlayerPrefs.Save();
                Application.LoadLevel("Loading");
            }
            if (GUI.Button(new Rect(I, J, K, L), "Main Menu"))
            {
                DAudio.Play();
                Time.timeScale = 1.0f;
                PlayerPrefs.Save();
                Application.LoadLevel("Menu");
            }
        }
	
	// The steering hint appears only after the tutorial is closed or skipped (StartCount 15 or 17)
	// and while SteeringLock is set. Close clears both the lock and its timer.
	if(SteeringLock && StartCount >=15)
	{
	    GUI.Label(new Rect(A, B, C, D), string.Empty);
            GUI.Box(new Rect(A, B, C, D), "Try holding your device in front of\nyou like a real steering wheel.\nAlso change the device orientation\nto Landscape Orientation.");
            if (GUI.Button(new Rect(E1, Q1, G1, H1), "Close"))
            {
                DAudio.Play();
                ResetTimerSteering = 0f; 
                SteeringLock = false;
            }
	}

        // The pause button is drawn every frame in the top-left corner; PausedMe ignores it once
        // GameComplete is nonzero.
        if (GUI.Button(new Rect(M, N, O, P), "II"))
        {
            DAudio.Play();
            PausedMe();
        }// End if

        // Switching the Gear Display
        CarControl vehicle = getSelectedCar();
        string sGear;
        int gearInput;
        // Prefers the gear reported by CarSound, showing R for negative, N for zero and the number
        // otherwise; without CarSound it asks CarControl.
        if (m_CarSound) {
            gearInput = m_CarSound.currentGear;
            sGear = gearInput > 0 ? gearInput.ToString() : gearInput < 0 ? "R" : "N";
        } else {
            gearInput = vehicle.gearInput;
            sGear = vehicle.getGear();
        }

        // Text colour: white for reverse, grey for driving and dark green for neutral.
        GUI.contentColor = gearInput < 0 ?
          Color.white /* reverse */ : gearInput > 0 ?
            new Color(0.6f, 0.6f, 0.6f) /* driving */ :
            new Color(0, 0.5f, 0) /* neutral */;
        GUI.Label(new Rect(Screen.width * 0.59f, Screen.height - Screen.height * 0.1f, Screen.width * 0.058f, Screen.height * 0.1f), sGear);
    }// End function OnGUI()
    /// <summary>
    /// Screen-proportional layout, computed once in Start. A..D is the central panel (10% in, 25%
    /// down, 80% by 50%). E..H and I..L are the left and right buttons at 62% height, and Q and R
    /// give a higher 55% row for the pause menu. M..P is the pause button, and E1, Q1, G1, H1 with
    /// Z1 and G2 form the tutorial Next and Skip buttons. On a 1280x720 screen, the panel is 128,
    /// 180, 1024, 360.
    /// </summary>
    private void TexturePos()
    {
A = Screen.width * 0.1f;
B = Screen.height * 0.25f;
C = Screen.width * 0.8f;
D = Screen.height * 0.5f;
E = Screen.width * 0.15f;
F = Screen.height * 0.62f;
G = Screen.width * 0.31f;
H = Screen.height * 0.12f;
I = Screen.width * 0.57f;
J = Screen.height * 0.62f;
K = Screen.width * 0.31f;
L = Screen.height * 0.12f;
M = Screen.width * 0.01f;
N = Screen.height * 0.01f;
O = Screen.width * 0.1f;
P = Screen.height * 0.09f;
Q = Screen.height * 0.55f;
R = Screen.height * 0.55f;
E1 = Screen.width * 0.31f;
Q1 = Screen.height * 0.62f;
G1 = Screen.width * 0.31f;
H1 = Screen.height * 0.12f;
Z1 = Screen.width * 0.7f;
G2 = Screen.width * 0.17f;
    }
}// End class HowToPlayGui
