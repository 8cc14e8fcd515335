using UnityEngine;

/// <summary>
/// The same controls as Accelerator, but they drive the HowToPlayGui on "Main".
/// </summary>
public class AcceleratorH : MonoBehaviour
{
	GameObject Main;
	HowToPlayGui m_Car;
	public bool working;
	bool GOD;
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
    GameObject BrakeMe;
    Brakes Brakes;
    GameObject RightTurn;
    RightTurnA RightTurnA;
    GameObject LeftTurn;
    LeftTurnA LeftTurnA;

    private float  widt;
    private float  heit;

    private float  widt1;
    private float  widt2;
    private float  widt3;
    private float  widt4;
	float tem;
	int direction;
	float hSliderValue;

	void Start ()
	{
        // Shows the released image before any input arrives.
        guiTexture.enabled = true;
        guiTexture.texture = MainMenuTexture;

		// This value scales how fast turning builds up and returns to centre in LetsGo. The
		// first-launch default is 0.48.
		hSliderValue = PlayerPrefs.GetFloat("Accelerometer");

		// Only ControlSystem 2 uses the two-half layout. Every other value, including 0 and a
		// missing key, uses the five-zone layout.
		if(PlayerPrefs.GetInt("ControlSystem") == 2)
		{
			GOD = true;
		}
		else
		{
			GOD = false;
		}

        // "Main" must have a HowToPlayGui, and the objects tagged BrakeMe, RightTurn and LeftTurn
        // must exist when this starts.
        Main = GameObject.Find("Main");
		m_Car = Main.GetComponent<HowToPlayGui> ();
        BrakeMe = GameObject.FindGameObjectWithTag("BrakeMe");
        Brakes = BrakeMe.GetComponent<Brakes>();
        RightTurn = GameObject.FindGameObjectWithTag("RightTurn");
        RightTurnA = RightTurn.GetComponent<RightTurnA>();
        LeftTurn = GameObject.FindGameObjectWithTag("LeftTurn");
        LeftTurnA = LeftTurn.GetComponent<LeftTurnA>();

        TexturePosition(); 

		// Input is ignored until another script sets working to true.
		working = false;
	}
	
	void Update ()
	{
		if(working)
		{
		// A finger that slid off its zone before it lifted, or a canceled touch, ends outside the
		// zones below. So once every touch of the frame has ended or been canceled, nothing stays
		// held.
		bool lifted = Input.touchCount > 0;
		for(int i=0;i<Input.touchCount;i++)
		{
			if(Input.GetTouch(i).phase != TouchPhase.Ended && Input.GetTouch(i).phase != TouchPhase.Canceled)
			{
				lifted = false;
			}
		}
		if(lifted)
		{
			m_Car.GetSteeringInput = 0f;
			direction = 0;
			guiTexture.texture = MainMenuTexture;
			Brakes.Up();
			LeftTurnA.Up();
			RightTurnA.Up();
		}

		// Two-half layout. Touches in the lower half go right to throttle and left to brake. The
		// upper half is ignored, but for the release above.
		if (GOD)
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				
					// Only the Began, Stationary and Ended phases are acted on. A touch that is
					// moving leaves the last value as it was.
					if(touch.phase == TouchPhase.Began)
					{
						if(touch.position.x > widt)
						{
							if(touch.position.y < heit)
							{
                                // GetSteeringInput is the pedal value here: 1 drives and -1
                                // brakes. Releasing either one sets it to 0.
                                m_Car.GetSteeringInput = 1f;
          
                                guiTexture.texture = MainMenuTextureDown;
                            }
						}
					}
				
					if(touch.phase == TouchPhase.Stationary)
					{
						if(touch.position.x > widt)
						{
							if(touch.position.y < heit)
							{
                                m_Car.GetSteeringInput = 1f;
                                guiTexture.texture = MainMenuTextureDown;
                           
                            }
						}
					}

					if(touch.phase == TouchPhase.Ended)
					{
						if(touch.position.x > widt)
						{
							if(touch.position.y < heit)
							{
                                m_Car.GetSteeringInput = 0f;

                                guiTexture.texture = MainMenuTexture;
                            }
						}
					}

					//Controlling left
					if(touch.phase == TouchPhase.Began)
					{
						// This half shares the same pedal value, so a touch on each side in the
						// same frame leaves whichever was read last.
						if(touch.position.x < widt)
						{
							if(touch.position.y < heit)
							{
                                m_Car.GetSteeringInput = -1f;
                                Brakes.Down();
                            }
						}
					}
				
					if(touch.phase == TouchPhase.Stationary)
					{
						if(touch.position.x < widt)
						{
							if(touch.position.y < heit)
							{
                                m_Car.GetSteeringInput = -1f;
                                Brakes.Down();
                            }
						}
					}
				
					if(touch.phase == TouchPhase.Ended)
					{
						if(touch.position.x < widt)
						{
							if(touch.position.y < heit)
							{
                                m_Car.GetSteeringInput = 0f;
                                Brakes.Up();
                            }
						}
					}
			}
		}
		else
		{
			// Five-zone layout, lower half only, left to right: left turn (below widt1), right
			// turn (widt1 to widt2), a gap, brake (widt3 to widt4) and throttle (above widt4).
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				
					if(touch.phase == TouchPhase.Began)
					{
						if(touch.position.y < heit)
						{
							if(touch.position.x > widt4)
							{
                                m_Car.GetSteeringInput = 1f;
                                guiTexture.texture = MainMenuTextureDown;
							}

                            // direction is kept between frames, so turning continues while the
                            // button is held and only stops on Ended.
                            if (touch.position.x < widt1)
                            {
                                direction = -1;
                                LeftTurnA.Down();
                            }
                            if (touch.position.x > widt3)
                            {
                                if (touch.position.x < widt4)
                                {
                                    m_Car.GetSteeringInput = -1f;
                                    Brakes.Down();
                                }
                            }
                            if (touch.position.x > widt1)
                            {
                                if (touch.position.x < widt2)
                                {
                                    direction = 1;
                                    RightTurnA.Down();
                                }
                            }
						}
					}
				
					if(touch.phase == TouchPhase.Stationary)
					{
						if(touch.position.y < heit)
						{
							if(touch.position.x > widt4)
							{
                                m_Car.GetSteeringInput = 1f;
                                guiTexture.texture = MainMenuTextureDown;
                            }

                            if (touch.position.x < widt1)
                            {
                                direction = -1;
                                LeftTurnA.Down();
                            }
                            if (touch.position.x > widt3)
                            {
                                if (touch.position.x < widt4)
                                {
                                    m_Car.GetSteeringInput = -1f;
                                    Brakes.Down();
                                }
                            }
                            if (touch.position.x > widt1)
                            {
                                if (touch.position.x < widt2)
                                {
                                    direction = 1;
                                    RightTurnA.Down();
                                }
                            }
						}
					}
					
					if(touch.phase == TouchPhase.Ended)
					{
						if(touch.position.y < heit)
						{
							if(touch.position.x > widt4)
							{
                                m_Car.GetSteeringInput = 0f;
         
         						// A touch that ends inside the throttle zone restores the
         						// throttle image, as does the release above.
         						guiTexture.texture = MainMenuTexture;
							}


                            if (touch.position.x < widt1)
                            {
                                direction = 0;
                                LeftTurnA.Up();
                            }
                            if (touch.position.x > widt3)
                            {
                                if (touch.position.x < widt4)
                                {
                                    m_Car.GetSteeringInput = 0f;
                                    Brakes.Up();
                                }
                            }
                            if (touch.position.x > widt1)
                            {
                                if (touch.position.x < widt2)
                                {
                                    direction = 0;
                                    RightTurnA.Up();
                                }
                            }

						}
					}
			}


			//TURN
			LetsGo();
		}
		}
	}

	/// <summary>
	/// Moves the turn value toward the held direction, or back to centre.
	/// </summary>
	void LetsGo()
	{
		//Turn Left
		if(direction == -1)
		{
			// With the default 0.48, the rate is 0.96 per second, so it takes about 1.04 s to go
			// from centre to full lock.
			tem = Mathf.Clamp(tem - Time.deltaTime*(hSliderValue*2),-1,1);
			// tem stays within ±1, so holding a turn longer builds up nothing that turning the
			// other way would have to undo first.
			m_Car.GetTurnInput = Mathf.Clamp(tem,-1,1);
		}

		//Turn Right
		if(direction == 1)
		{
			tem = Mathf.Clamp(tem + Time.deltaTime*(hSliderValue*2),-1,1);
			m_Car.GetTurnInput = Mathf.Clamp(tem,-1,1);
		}

		//Last Check
		if(direction == 0)
		{
			// On release it returns 6 times faster than it builds: 5.76 per second at 0.48. Within
			// ±0.2 it snaps to zero.
			if(tem > 0.2)
			{
				tem -= Time.deltaTime*(hSliderValue*12);
				// Clamping to the same sign stops the return step from crossing over to the other
				// side.
				m_Car.GetTurnInput = Mathf.Clamp(tem,0,1);
			}
			else if(tem < -0.2)
			{
				tem += Time.deltaTime*(hSliderValue*12);
				m_Car.GetTurnInput = Mathf.Clamp(tem,-1,0);
			}
			else
			{
				tem=0;
				m_Car.GetTurnInput = 0;
			}
		}
	}
	
	/// <summary>
	/// The zone bounds are fractions of the screen, worked out once in Start.
	/// </summary>
	void TexturePosition()
	{
		if(GOD)
		{
            guiTexture.pixelInset = new Rect(Screen.width - Screen.width / 100f * 9.766f - Screen.width / 100f * 0.7815f, Screen.height / 100f * 1.0417f, Screen.width / 100f * 9.766f, Screen.height / 100f * 20.834f);
			widt = Screen.width / 2f;
			heit = Screen.height / 2f;

		}
		else
		{
            guiTexture.pixelInset = new Rect(Screen.width - Screen.width / 100f * 9.766f - Screen.width / 100f * 0.7815f, Screen.height / 100f * 1.0417f, Screen.width / 100f * 9.766f, Screen.height / 100f * 20.834f);
            heit = Screen.height / 2f;

            // At 1024 px wide these bounds are 140, 300, 750 and about 905 px.
            widt1 = Screen.width / 100f * 13.671875f;
            widt2 = Screen.width / 100f * 29.296875f;
            widt3 = Screen.width / 100f * 73.24219f;
            widt4 = Screen.width / 100f * 88.37891f;
		}
	}
}
