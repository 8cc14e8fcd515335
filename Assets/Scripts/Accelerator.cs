/*
 * Turns screen touches into driving input. Start reads the control scheme and the sensitivity from
 * PlayerPrefs, finds the GUI on "Main" and the three button components, then sets touch zones from
 * the screen size. After that, each frame in which working is true writes GetSteeringInput: 1 for
 * throttle, -1 for brake, 0 for release. In the five-zone scheme it also sets a direction, which
 * LetsGo ramps into GetTurnInput. The shared fields turn and direction carry the turn state from
 * one frame to the next.
 */
using UnityEngine;

/// <summary>
/// Throttle button. It reads all touches and writes steering and turn values to the EldazaGUI on
/// "Main". It also shows the brake and turn button images as pressed or released.
/// </summary>
public class Accelerator : MonoBehaviour
{
	GameObject Main;
	EldazaGUI gui;
	/// <summary>
	/// Start clears this flag, so Update reads no input until something outside this class sets it
	/// true.
	/// </summary>
	public bool working;
	/// <summary>
	/// True only when the ControlSystem pref is 2. It picks the two-half layout over the five-zone
	/// one, and TexturePosition reads it.
	/// </summary>
	bool tiltControl;
	public Texture2D MainMenuTexture;
	public Texture2D MainMenuTextureDown;
    GameObject BrakeMe;
    Brakes Brakes;
    GameObject RightTurn;
    RightTurnA RightTurnA;
    GameObject LeftTurn;
    LeftTurnA LeftTurnA;

    private float  halfWidth;
    private float  halfHeight;

    /// <summary>
    /// Zone edges in pixels from the left of the screen, set only for the five-zone layout. The
    /// tests against them are strict, so a touch exactly on an edge belongs to neither zone beside
    /// it.
    /// </summary>
    private float  rightTurnStart;
    private float  rightTurnEnd;
    private float  brakeStart;
    private float  throttleStart;
	/// <summary>
	/// Ramp value that LetsGo moves a little each frame and then copies into GetTurnInput.
	/// </summary>
	float turn;
	/// <summary>
	/// -1 for left, 1 for right, 0 for none. Touches in the turn zones set it, the all-lifted reset
	/// clears it, and LetsGo reads it.
	/// </summary>
	int direction;
	/// <summary>
	/// A missing Accelerometer key reads as 0, which makes every rate in LetsGo zero, so turn never
	/// moves.
	/// </summary>
	float hSliderValue;

	void Start ()
	{
		hSliderValue = PlayerPrefs.GetFloat("Accelerometer");

		if(PlayerPrefs.GetInt("ControlSystem") == 2)
		{
			tiltControl = true;
		}
		else
		{
			tiltControl = false;
		}

        // Needs an object named "Main" with EldazaGUI, and objects tagged BrakeMe, RightTurn and
        // LeftTurn that carry their components.
        Main = GameObject.Find("Main");
		gui = Main.GetComponent<EldazaGUI> ();
        BrakeMe = GameObject.FindGameObjectWithTag("BrakeMe");
        Brakes = BrakeMe.GetComponent<Brakes>();
        RightTurn = GameObject.FindGameObjectWithTag("RightTurn");
        RightTurnA = RightTurn.GetComponent<RightTurnA>();
        LeftTurn = GameObject.FindGameObjectWithTag("LeftTurn");
        LeftTurnA = LeftTurn.GetComponent<LeftTurnA>();

        // Must run after tiltControl is set, because the zones it computes depend on the layout.
        TexturePosition(); 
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
		// With no touches at all, lifted stays false. So the reset happens on the frame the last
		// finger ends, not on the empty frames after it.
		for(int i=0;i<Input.touchCount;i++)
		{
			if(Input.GetTouch(i).phase != TouchPhase.Ended && Input.GetTouch(i).phase != TouchPhase.Canceled)
			{
				lifted = false;
			}
		}
		if(lifted)
		{
			gui.GetSteeringInput = 0f;
			direction = 0;
			guiTexture.texture = MainMenuTexture;
			Brakes.Up();
			LeftTurnA.Up();
			RightTurnA.Up();
		}

		// Two-half layout. Touches in the lower half go right to throttle and left to brake. The
		// upper half is ignored, but for the release above.
		if (tiltControl)
		{
			// Touches are handled in index order, and each one writes GetSteeringInput directly,
			// so the later index wins. Example: throttle held at index 0 and a brake touch
			// beginning at index 1 in the same frame leave -1. LetsGo isn't called in this layout,
			// so no turn value is written here.
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				
					// A Moved touch matches none of these phase checks. A sliding finger therefore
					// keeps the last value written for it.
					if(touch.phase == TouchPhase.Began)
					{
						if(touch.position.x > halfWidth)
						{
							if(touch.position.y < halfHeight)
							{
                                gui.GetSteeringInput = 1f;
          
                                guiTexture.texture = MainMenuTextureDown;
                            }
						}
					}
				
					if(touch.phase == TouchPhase.Stationary)
					{
						if(touch.position.x > halfWidth)
						{
							if(touch.position.y < halfHeight)
							{
                                gui.GetSteeringInput = 1f;
                                guiTexture.texture = MainMenuTextureDown;
                           
                            }
						}
					}

					// Only an end inside the lower-right quarter releases the throttle here. An
					// end anywhere else relies on the all-lifted reset.
					if(touch.phase == TouchPhase.Ended)
					{
						if(touch.position.x > halfWidth)
						{
							if(touch.position.y < halfHeight)
							{
                                gui.GetSteeringInput = 0f;

                                guiTexture.texture = MainMenuTexture;
                            }
						}
					}

					//Controlling left
					if(touch.phase == TouchPhase.Began)
					{
						if(touch.position.x < halfWidth)
						{
							if(touch.position.y < halfHeight)
							{
                                gui.GetSteeringInput = -1f;
                                Brakes.Down();
                            }
						}
					}
				
					if(touch.phase == TouchPhase.Stationary)
					{
						if(touch.position.x < halfWidth)
						{
							if(touch.position.y < halfHeight)
							{
                                gui.GetSteeringInput = -1f;
                                Brakes.Down();
                            }
						}
					}
				
					if(touch.phase == TouchPhase.Ended)
					{
						if(touch.position.x < halfWidth)
						{
							if(touch.position.y < halfHeight)
							{
                                gui.GetSteeringInput = 0f;
                                Brakes.Up();
                            }
						}
					}
			}
		}
		else
		{
			// Five-zone layout, lower half only, left to right: left turn, right turn, a gap, brake
			// and throttle.
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				
					// The four zones don't overlap, so at most one branch fires for a touch. A
					// lower-half touch between rightTurnEnd and brakeStart fires none.
					if(touch.phase == TouchPhase.Began)
					{
						if(touch.position.y < halfHeight)
						{
							if(touch.position.x > throttleStart)
							{
                                gui.GetSteeringInput = 1f;
                                guiTexture.texture = MainMenuTextureDown;
							}

                            if (touch.position.x < rightTurnStart)
                            {
                                direction = -1;
                                LeftTurnA.Down();
                            }
                            if (touch.position.x > brakeStart)
                            {
                                if (touch.position.x < throttleStart)
                                {
                                    gui.GetSteeringInput = -1f;
                                    Brakes.Down();
                                }
                            }
                            if (touch.position.x > rightTurnStart)
                            {
                                if (touch.position.x < rightTurnEnd)
                                {
                                    direction = 1;
                                    RightTurnA.Down();
                                }
                            }
						}
					}
				
					// Stationary repeats what Began did on every frame a finger rests. This keeps
					// steering and direction set while a button is held.
					if(touch.phase == TouchPhase.Stationary)
					{
						if(touch.position.y < halfHeight)
						{
							if(touch.position.x > throttleStart)
							{
                                gui.GetSteeringInput = 1f;
                                guiTexture.texture = MainMenuTextureDown;
                            }

                            if (touch.position.x < rightTurnStart)
                            {
                                direction = -1;
                                LeftTurnA.Down();
                            }
                            if (touch.position.x > brakeStart)
                            {
                                if (touch.position.x < throttleStart)
                                {
                                    gui.GetSteeringInput = -1f;
                                    Brakes.Down();
                                }
                            }
                            if (touch.position.x > rightTurnStart)
                            {
                                if (touch.position.x < rightTurnEnd)
                                {
                                    direction = 1;
                                    RightTurnA.Down();
                                }
                            }
						}
					}
					
					// An end in one turn zone sets direction to 0 even if another finger still
					// holds the other turn button. That finger's Stationary phase sets direction
					// again, in this frame if its index is later, otherwise in the next frame.
					if(touch.phase == TouchPhase.Ended)
					{
						if(touch.position.y < halfHeight)
						{
							if(touch.position.x > throttleStart)
							{
                                gui.GetSteeringInput = 0f;
         
         						// A touch that ends inside the throttle zone restores the
         						// throttle image, as does the release above.
         						guiTexture.texture = MainMenuTexture;
							}


                            if (touch.position.x < rightTurnStart)
                            {
                                direction = 0;
                                LeftTurnA.Up();
                            }
                            if (touch.position.x > brakeStart)
                            {
                                if (touch.position.x < throttleStart)
                                {
                                    gui.GetSteeringInput = 0f;
                                    Brakes.Up();
                                }
                            }
                            if (touch.position.x > rightTurnStart)
                            {
                                if (touch.position.x < rightTurnEnd)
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
	/// Moves turn toward the held direction at hSliderValue*2 per second. With no direction it
	/// moves back toward 0 at six times that rate and snaps to 0 once inside ±0.2. With the .48
	/// that FirstScene2BLoaded stores, reaching full lock from 0 takes about 1.04 s, and returning
	/// from 1 to 0.2 takes about 0.14 s before the snap.
	/// </summary>
	void LetsGo()
	{
		//Turn Left
		if(direction == -1)
		{
			turn = Mathf.Clamp(turn - Time.deltaTime*(hSliderValue*2),-1,1);
			// turn itself stays within ±1, so holding a turn longer builds up nothing that turning
			// the other way would have to undo first.
			gui.GetTurnInput = Mathf.Clamp(turn,-1,1);
		}

		//Turn Right
		if(direction == 1)
		{
			turn = Mathf.Clamp(turn + Time.deltaTime*(hSliderValue*2),-1,1);
			gui.GetTurnInput = Mathf.Clamp(turn,-1,1);
		}

		//Last Check
		if(direction == 0)
		{
			// The one-sided clamps below keep GetTurnInput from crossing zero when a step
			// overshoots. Example: turn 0.21, a 0.05 s frame and sensitivity .48 give -0.078 but
			// write 0. On the next frame turn is inside ±0.2 and snaps to 0.
			if(turn > 0.2)
			{
				turn -= Time.deltaTime*(hSliderValue*12);
				gui.GetTurnInput = Mathf.Clamp(turn,0,1);
			}
			else if(turn < -0.2)
			{
				turn += Time.deltaTime*(hSliderValue*12);
				gui.GetTurnInput = Mathf.Clamp(turn,-1,0);
			}
			else
			{
				turn=0;
				gui.GetTurnInput = 0;
			}
		}
	}

	/// <summary>
	/// Runs once from Start, so the image rect and the zones follow the screen size at that moment.
	/// </summary>
	void TexturePosition()
	{
		if(tiltControl)
		{
            // At 1024x768 the rect is x 916, y 8, 100 wide and 160 tall, right-aligned with an
            // 8-pixel margin.
            guiTexture.pixelInset = new Rect(Screen.width - Screen.width / 100f * 9.766f - Screen.width / 100f * 0.7815f, Screen.height / 100f * 1.0417f, Screen.width / 100f * 9.766f, Screen.height / 100f * 20.834f);
			// Only the two-half layout uses halfWidth, so only this branch sets it.
			halfWidth = Screen.width / 2f;
			halfHeight = Screen.height / 2f;

		}
		else
		{
            guiTexture.pixelInset = new Rect(Screen.width - Screen.width / 100f * 9.766f - Screen.width / 100f * 0.7815f, Screen.height / 100f * 1.0417f, Screen.width / 100f * 9.766f, Screen.height / 100f * 20.834f);
            halfHeight = Screen.height / 2f;

            // At 1024 wide the edges are 140, 300, 750 and 905. Left turn is below 140, right turn
            // 140 to 300, brake 750 to 905 and throttle above 905.
            rightTurnStart = Screen.width / 100f * 13.671875f;
            rightTurnEnd = Screen.width / 100f * 29.296875f;
            brakeStart = Screen.width / 100f * 73.24219f;
            throttleStart = Screen.width / 100f * 88.37891f;
		}
	}
}
