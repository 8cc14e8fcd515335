/*
 * Runs a level-select screen built with Unity's immediate-mode GUI. Start picks a skin by screen
 * width and lays out the popup geometry. It also picks at most one promotional popup from a saved
 * rotation counter, unlocks rows up to one past the saved completed-level count, and reports level
 * times to PlayGameServices. Each OnGUI pass rebuilds the scrolling list of level buttons, loads
 * the chosen level's times and completion flag from PlayerPrefs into an info box, and draws every
 * popup window whose flag is set. Update moves the same scrollPosition that OnGUI passes to the
 * scroll view, using single-finger drags and a decaying fling. The chosen level number reaches the
 * next scene through the LevelSelected preference.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class VStoreLevel : MonoBehaviour
{
    public GUISkin RetinaSkin;
    public GUISkin NormalSkin;

    GUISkin optionsSkin;

    int selected;
    /// <summary>
    /// Fling state: scrollVelocity is the speed in pixels per second captured when a touch ends,
    /// timeTouchPhaseEnded is the time of that release, and inertiaDuration scales the elapsed time
    /// in Update's decay.
    /// </summary>
    float scrollVelocity;
    float timeTouchPhaseEnded;
    float previousDelta;
    float inertiaDuration;
    Vector2 scrollPosition;
    /// <summary>
    /// The list loop runs rows 1 to numRows-1, so 31 draws 30 buttons, while the scroll content
    /// height is sized for all numRows rows.
    /// </summary>
    int numRows;

    /// <summary>
    /// This clip is assigned to the AudioSource created in Start, and every button click plays it.
    /// </summary>
    public AudioClip D;

    float DVolume;

    AudioSource DAudio;
    string MyLevel;
    int MyLevelNumber;
    string BoxInfo;

    float BestTime;
    float YourTime;

    /// <summary>
    /// Holds the highest unlocked level number; rows above it are drawn locked. It is set to the
    /// completed count plus one.
    /// </summary>
    int Circulation;

    int levelsCompleted;

    bool Working;
    bool Once;

    bool iTunes;

    /// <summary>
    /// Visibility flags for the popup windows drawn at the end of OnGUI. TexturePos sets them from
    /// the rotation, and each window's buttons clear its own flag.
    /// </summary>
    bool StartA;
    bool StartB;
    bool StartC;
    bool StartD;
    bool StartE;

    /// <summary>
    /// Step in the popup rotation, saved under PopupBox between visits.
    /// </summary>
    int popup;
    /// <summary>
    /// Popup layout in pixels, filled by TexturePos: A, B, C and D1 form the message box rect, E1
    /// to H1 the left button and E2 to H2 the right button.
    /// </summary>
    float A, B, C, D1, E1, Q1, G1, H1, E2, Q2, G2, H2;

	/// <summary>
	/// Starting values: nothing selected, a one-second fling decay, level 1 chosen, ten levels open
	/// and the rotation at step 1.
	/// </summary>
	public VStoreLevel ()
	{
		this.selected = -1;
		this.inertiaDuration = 1.0F;
		this.numRows = 31;
		this.DVolume = 1.0F;
		this.MyLevel = "Level1";
		this.MyLevelNumber = 1;
		this.Circulation = 10;
		this.Once = true;
		this.popup = 1;
		this.warLabelFontSize = 40;
	}
	
    /// <summary>
    /// Shared by every popup window. TexturePos sets it to the full screen, and each GUI.Window
    /// call stores back any change.
    /// </summary>
    Rect windowRect;
    /// <summary>
    /// Base font size in pixels. getScale recomputes it on every call.
    /// </summary>
    public float warLabelFontSize;

    float totalTime;

    /// <summary>
    /// TexturePos runs first so that popup rects and flags are ready before OnGUI draws anything.
    /// </summary>
    public virtual void Start()
    {
        // Forces time to run normally; the fling decay reads Time.time and Time.deltaTime, which
        // stop advancing at a time scale of 0.
        Time.timeScale = 1;

        TexturePos();

        // Screens narrower than 960 pixels use NormalSkin and wider ones use RetinaSkin; for
        // example, an 800-pixel-wide screen gets NormalSkin.
        if (Screen.width < 960)
            optionsSkin = NormalSkin;
        else
            optionsSkin = RetinaSkin;

        // Volume stays at 1 unless a saved AudioV value exists.
        if (PlayerPrefs.HasKey("AudioV"))
            DVolume = PlayerPrefs.GetFloat("AudioV");

        // Seeds LevelSelected with 1 on first run; LevelsCompletedT below then overwrites it with
        // the first unfinished level.
        if (!PlayerPrefs.HasKey("LevelSelected"))
        {
            PlayerPrefs.SetInt("LevelSelected", 1);
            PlayerPrefs.Save();
        }


        // Each Start adds a new AudioSource, used only for click feedback and never started on
        // awake.
        DAudio = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        DAudio.loop = false;
        DAudio.playOnAwake = false;
        DAudio.clip = D;
        DAudio.volume = DVolume;


        // LevelsCompletedT sets the default selection, then AchievementsUnlocked sums the level
        // times and reports them.
        LevelsCompletedT();
        AchievementsUnlocked();
    }

    /// <summary>
    /// Unlocks levels up to one past the saved completed count and selects that level. With no
    /// saved count, GetInt returns 0, so only level 1 is open and selected; with 5 completed,
    /// levels 1 to 6 open and 6 is selected. The value is saved so the next scene can read
    /// LevelSelected.
    /// </summary>
    public virtual void LevelsCompletedT()
    {
        levelsCompleted = PlayerPrefs.GetInt("TrickyHighwayLevel");

        numRows = 31;

        Working = true;
        Circulation = levelsCompleted + 1;
        MyLevelNumber = Circulation;

        PlayerPrefs.SetInt("LevelSelected", MyLevelNumber);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Does the same bookkeeping as LevelsCompletedT, then waits 0.1 seconds and reloads the
    /// StoreLevel scene. As an iterator it runs only when passed to StartCoroutine.
    /// </summary>
    public virtual IEnumerator LevelsCompletedT2()
    {
        levelsCompleted = PlayerPrefs.GetInt("TrickyHighwayLevel");

        numRows = 31;

        Working = true;
        Circulation = levelsCompleted + 1;
        MyLevelNumber = Circulation;

        PlayerPrefs.SetInt("LevelSelected", MyLevelNumber);
        PlayerPrefs.Save();

        yield return new WaitForSeconds(0.1f);

        Application.LoadLevel("StoreLevel");
    }

	/// <summary>
	/// With exactly one touch, a drag moves the list directly and a release records a fling speed.
	/// With zero or several touches, any fling in progress decays toward zero.
	/// </summary>
	public virtual void Update()
    {
        if (Input.touchCount != 1)
        {
            selected = -1;
            if (scrollVelocity != 0.0f)
            {
                // slow down over time
                float t;
                // t is the time since release divided by inertiaDuration; with a duration of 1 and
                // a release 0.5 s ago, t is 0.5 and the list moves at half the release speed.
                // Mathf.Lerp clamps t to 1, so the speed is 0 once t reaches 1.
                t = Time.time;
                t -= timeTouchPhaseEnded;
                t /= this.inertiaDuration;
                
                var v = Mathf.Lerp(scrollVelocity, 0, t);
                scrollPosition.y = scrollPosition.y + (v * Time.deltaTime);
                
                // Clearing the velocity keeps this branch from running on later frames.
                if (t >= this.inertiaDuration)
                    scrollVelocity = 0;
            }
        }
        else
        {
            Touch touch = Input.touches[0];
            // A new touch stops any fling in progress.
            if (touch.phase == TouchPhase.Began)
            {
                previousDelta = 0;
                scrollVelocity = 0;
            }
            else if (touch.phase == TouchPhase.Canceled)
            {
                selected = -1;
                previousDelta = 0;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                selected = -1;
                
                previousDelta = touch.deltaPosition.y;
                // The finger's vertical movement this frame is added to the scroll offset
                // unchanged.
                scrollPosition.y = scrollPosition.y + touch.deltaPosition.y;
                
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                if (selected > -1)
                    return;

                // The fling speed is the last frame's movement divided by that frame's duration;
                // for example, 30 pixels over 0.016 s gives about 1875 pixels per second.
                scrollVelocity = touch.deltaPosition.y / touch.deltaTime;
                timeTouchPhaseEnded = Time.time;
            }
        }
    }

    /// <summary>
    /// Sets the flag that makes OnGUI draw the store-connection error window until its Close button
    /// clears it.
    /// </summary>
    public virtual void iTunesFailed()
    {
        iTunes = true;
    }

	/// <summary>
	/// Scales a 40-pixel font to a 1024-pixel-wide reference: a 2048-wide screen gives 80 and a
	/// 512-wide one gives 20. It also overwrites warLabelFontSize, replacing any inspector value.
	/// </summary>
	public virtual float getScale()
    {
        warLabelFontSize = 40f * Screen.width / 1024f;

        return warLabelFontSize;
    }

    public virtual void OnGUI()
    {
        // Font sizes are written into the skin's styles every frame, so they follow the current
        // screen width.
        GUI.skin = optionsSkin;

        GUIStyle ButtonStyle = optionsSkin.GetStyle("Button");
        GUIStyle BoxStyle = optionsSkin.GetStyle("Box");
        GUIStyle LabelStyle = optionsSkin.GetStyle("Label");
        GUIStyle WindowStyle = optionsSkin.GetStyle("Window");

        GUIStyle slider = optionsSkin.GetStyle("musicSlider");
        GUIStyle thumbS = optionsSkin.GetStyle("musicSliderThumb");
        GUIStyle thumbSS = optionsSkin.GetStyle("soundSliderThumb");
        GUIStyle thumbOnOff = optionsSkin.GetStyle("onOffSliderThumb");

        // Labels and boxes are 10% larger than buttons; at 1024 pixels wide, buttons get 40 and
        // labels 44 after the int cast truncates.
        ButtonStyle.fontSize = (int)getScale();
        LabelStyle.fontSize = (int)(getScale() * 1.1f);
        BoxStyle.fontSize = (int)(getScale() * 1.1f);
        WindowStyle.fontSize = (int)getScale();

        slider.fontSize = (int)getScale();
        thumbS.fontSize = (int)getScale();
        thumbSS.fontSize = (int)getScale();
        thumbOnOff.fontSize = (int)getScale();

        // The title rect starts half a screen to the left and is two screens wide, so its middle
        // lines up with the screen's middle.
        GUI.Label(new Rect(Screen.width * -0.5f, Screen.height * -0.01f, Screen.width * 2, Screen.height * 0.1f), "SELECT   LEVEL");

        // The viewport covers the left 40% of the screen below the title. The content is one
        // eighth of the screen height per row for numRows rows, so 31 rows on an 800-pixel-high
        // screen give 3100 pixels.
        scrollPosition = GUI.BeginScrollView(new Rect(Screen.width * 0.05f, Screen.height * 0.12f, Screen.width * 0.4f, Screen.height * 0.88f), scrollPosition, new Rect(0, 0, Screen.width * 0.2f, (Screen.height * 0.125f) * (numRows)));


        // Row iRow is placed at (iRow-1) row heights from the top, so row 1 is first.
        for (int iRow = 1; iRow < numRows; iRow++)
        {
            bool levelClicked = false;
            bool packClicked = false;
            bool lockedClicked = false;

            string mylevelvar = "Level " + iRow;

            // Rows above Circulation are locked, and the Level Pack label can appear only from row
            // 11 on, and only while Working is false.
            if (iRow > Circulation)
            {
                // Working is set true in Start, so locked rows show "Level Locked". A click on
                // them makes no sound, because the lockedClicked sound is gated on !Working.
                if (Working)
                    lockedClicked = GUI.Button(new Rect(0 , Screen.height * 0.125f * (iRow - 1), Screen.width * 0.35f, Screen.height * 0.125f), "Level Locked");
                else if(iRow >= 11)
                    packClicked = GUI.Button(new Rect(0 , Screen.height * 0.125f * (iRow - 1), Screen.width * 0.35f, Screen.height * 0.125f), "Level Pack");
                else
                    lockedClicked = GUI.Button(new Rect(0 , Screen.height * 0.125f * (iRow - 1), Screen.width * 0.35f, Screen.height * 0.125f), "Level Locked");
                
            }
            else
                levelClicked = GUI.Button(new Rect(0 , Screen.height * 0.125f * (iRow - 1), Screen.width * 0.35f, Screen.height * 0.125f), mylevelvar);

            if (levelClicked)
            {
                Debug.Log("Player Touched on row iRow is " + iRow);

                // A click in this range plays the sound, makes this row the info-box level and
                // saves it at once as LevelSelected.
                if (iRow < 101 && iRow > 0)
                {
                    DAudio.Play();

                    MyLevelNumber = iRow;
                    MyLevel = "Level" + iRow;

                    PlayerPrefs.SetInt("LevelSelected", iRow);
                    PlayerPrefs.Save();
                }
            }

            // Pack and locked clicks only give sound feedback and change no selection.
            if (packClicked)
            {
                DAudio.Play();
            }

            if (lockedClicked && !Working)
            {
                DAudio.Play();
            }

        }

        GUI.EndScrollView();

        // Per-level keys are built from the level number; level 7, for example, reads Level7ST,
        // Level7YT and Level7Completed. They are re-read every frame.
        string mylevelSt = "Level" + MyLevelNumber + "ST";
        string mylevelYT = "Level" + MyLevelNumber + "YT";
        string mylevelCompleted = "Level" + MyLevelNumber + "Completed";


        // A missing best time shows as 200 and a missing own time as 0.
        if (PlayerPrefs.HasKey(mylevelSt))
            BestTime = PlayerPrefs.GetFloat(mylevelSt);
        else
            BestTime = 200;
        
        if (PlayerPrefs.HasKey(mylevelYT))
            YourTime = PlayerPrefs.GetFloat(mylevelYT);
        else
            YourTime = 0;

        if (PlayerPrefs.HasKey(mylevelCompleted))
        {
            // Only a stored value of 88 shows Completed with your time; any other value, or a
            // missing key, shows Incomplete with NA.
            if (PlayerPrefs.GetInt(mylevelCompleted) == 88)
                BoxInfo = "LEVEL  " + MyLevelNumber + "\n\nStatus : Completed\n\nBest Time : " + BestTime + " sec" + "\n\nYour Time : " + YourTime + " sec";
            else
                BoxInfo = "LEVEL  " + MyLevelNumber + "\n\nStatus : Incomplete\n\nBest Time : " + BestTime + " sec" + "\n\nYour Time : " + "NA ";
        }
        else
            BoxInfo = "LEVEL  " + MyLevelNumber + "\n\nStatus : Incomplete\n\nBest Time : " + BestTime + " sec" + "\n\nYour Time : " + "NA ";
        

        GUI.Box(new Rect(Screen.width * 0.455f, Screen.height * 0.15f, Screen.width * 0.54f, Screen.height * 0.64f), BoxInfo);


        // Continue saves and loads StoreCars; the chosen level was already stored in LevelSelected
        // when its row was clicked.
        if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.82f, Screen.width * 0.4f, Screen.height * 0.18f), "Continue >>"))
        {
            DAudio.Play();
            PlayerPrefs.Save();

            if (MyLevelNumber > 0 && MyLevelNumber < 101)
                Application.LoadLevel("StoreCars");
        }

        // Back saves and returns to MenuReal without changing the selection.
        if (GUI.Button(new Rect(0.0f * Screen.width, 0.0f * Screen.height, Screen.width * 0.2f, Screen.height * 0.1f), "Back"))
        {
            DAudio.Play();
            PlayerPrefs.Save();

            Application.LoadLevel("MenuReal");
        }

        // Popups are drawn after the main controls as full-screen windows sharing windowRect, each
        // with its own window id.
        if (StartA)
           windowRect = GUI.Window(0, windowRect, DoMyWindowA, string.Empty);

        if (StartB)
            windowRect = GUI.Window(1, windowRect, DoMyWindowB, string.Empty);

        if (StartC)
            windowRect = GUI.Window(2, windowRect, DoMyWindowC, string.Empty);

        if (StartD)
            windowRect = GUI.Window(4, windowRect, DoMyWindowD, string.Empty);

        if (StartE)
            windowRect = GUI.Window(5, windowRect, DoMyWindowE, string.Empty);

        if (iTunes)
            windowRect = GUI.Window(6, windowRect, DoMyWindowF, string.Empty);
    }

	/// <summary>
	/// Share prompt: both buttons close it, and Share also opens the store page with
	/// Application.OpenURL.
	/// </summary>
	public virtual void DoMyWindowA(int windowID)
    {
        GUI.BringWindowToFront(0);

        GUI.Label(new Rect(A, B, C, D1), string.Empty);
        GUI.Box(new Rect(A, B, C, D1), "\nPlease share this game\nwith your friends !!!!");

        if (GUI.Button(new Rect(E1, Q1, G1, H1), "Share"))
        {
            DAudio.Play();
            StartA = false;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.highwaygame");
        }

        if (GUI.Button(new Rect(E2, Q2, G2, H2), "Later"))
        {
            DAudio.Play();
            StartA = false;
        }
    }

	/// <summary>
	/// Level-pack offer: the purchase button closes the window and sends PurchaseLevels to this
	/// GameObject's components. DontRequireReceiver means no error is raised if none handles it.
	/// </summary>
	public virtual void DoMyWindowB(int windowID)
    {
        GUI.BringWindowToFront(1);

        GUI.Label(new Rect(A, B, C, D1), string.Empty);
        GUI.Box(new Rect(A, B, C, D1), "\nGet Access to All Levels in the game\n\nAlso Get rid of all the annoying Ads.");

        if (GUI.Button(new Rect(E1, Q1, G1, H1), "Get Level Pack"))
        {
            DAudio.Play();
            StartB = false;
            gameObject.SendMessage("PurchaseLevels", SendMessageOptions.DontRequireReceiver);
        }

        if (GUI.Button(new Rect(E2, Q2, G2, H2), "Close"))
        {
            DAudio.Play();
            StartB = false;
        }
    }

    /// <summary>
    /// Premium-cars offer, built the same way as the level-pack window, but it sends PurchaseCar
    /// instead.
    /// </summary>
    public virtual void DoMyWindowC(int windowID)
    {
        GUI.BringWindowToFront(2);

        GUI.Label(new Rect(A, B, C, D1), string.Empty);
        GUI.Box(new Rect(A, B, C, D1), "\nGet Access to All Premium Cars\nin the game.\nAlso Get rid of all the annoying Ads.");

        if (GUI.Button(new Rect(E1, Q1, G1, H1), "Premium Cars"))
        {
            DAudio.Play();
            StartC = false;
            gameObject.SendMessage("PurchaseCar", SendMessageOptions.DontRequireReceiver);
        }

        if (GUI.Button(new Rect(E2, Q2, G2, H2), "Close"))
        {
            DAudio.Play();
            StartC = false;
        }
    }

    /// <summary>
    /// First step of the rating flow: YES swaps this window for DoMyWindowE by setting StartE,
    /// while NO closes both.
    /// </summary>
    public virtual void DoMyWindowD(int windowID)
    {
        GUI.BringWindowToFront(4);

        GUI.Label(new Rect(A, B, C, D1), string.Empty);
        GUI.Box(new Rect(A, B, C, D1), "\nDid you like this Game ?");

        if (GUI.Button(new Rect(E1, Q1, G1, H1), "YES"))
        {
            DAudio.Play();
            StartD = false;
            StartE = true;
        }

        if (GUI.Button(new Rect(E2, Q2, G2, H2), "NO"))
        {
            DAudio.Play();
            StartE = false;
            StartD = false;
        }
    }

    /// <summary>
    /// YES stores RatedApp as 8, which makes step 5 of the rotation in TexturePos skip the rating
    /// prompt on later visits, then opens the store page. Later only closes the window.
    /// </summary>
    public virtual void DoMyWindowE(int windowID)
    {
        GUI.BringWindowToFront(5);

        GUI.Label(new Rect(A, B, C, D1), string.Empty);
        GUI.Box(new Rect(A, B, C, D1), "\nPlease rate this app");

        if (GUI.Button(new Rect(E1, Q1, G1, H1), "YES"))
        {
            DAudio.Play();
            StartE = false;
            StartD = false;
            PlayerPrefs.SetInt("RatedApp", 8);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.highwaygame");
        }

        if (GUI.Button(new Rect(E2, Q2, G2, H2), "Later"))
        {
            DAudio.Play();
            StartE = false;
            StartD = false;
        }
    }

    /// <summary>
    /// Error window with a single Close button in the right-hand slot; closing it clears the flag
    /// set by iTunesFailed.
    /// </summary>
    public virtual void DoMyWindowF(int windowID)
    {
        GUI.BringWindowToFront(6);

        GUI.Label(new Rect(A, B, C, D1), string.Empty);
        GUI.Box(new Rect(A, B, C, D1), "\nUnable to connect to Store\nPlease check your internet\nconnection and try again.");

        if (GUI.Button(new Rect(E2, Q2, G2, H2), "Close"))
        {
            DAudio.Play();
            iTunes = false;
        }
    }

	/// <summary>
	/// Computes the popup geometry as fractions of the screen, then advances the rotation saved
	/// under PopupBox. Each call reads the counter, opens at most one popup for that step and
	/// stores the counter plus one, so successive visits cycle through the steps.
	/// </summary>
	public virtual void TexturePos()
    {
        A = Screen.width * 0.05f;
        B = Screen.height * 0.18f;
        C = Screen.width * 0.9f;
        D1 = Screen.height * 0.59f;

        E1 = Screen.width * 0.05f;
        Q1 = Screen.height * 0.8f;
        G1 = Screen.width * 0.4f;
        H1 = Screen.height * 0.12f;

        E2 = Screen.width * 0.55f;
        Q2 = Screen.height * 0.8f;
        G2 = Screen.width * 0.4f;
        H2 = Screen.height * 0.12f;

        windowRect = new Rect(0, 0, Screen.width, Screen.height);

        // A missing key reads as 0. Values above 8 restart at 1 (step 8 stores 9, and the next
        // visit runs step 1), so step 0 is reached only while the key is missing or 0.
        popup = PlayerPrefs.GetInt("PopupBox");
        if (popup > 8)
        {
            popup = 1;
            PlayerPrefs.SetInt("PopupBox", 1);
        }


        // Odd steps may open a popup: step 1 the share prompt unless Shared is 88, steps 3 and 7
        // the premium-cars offer unless its key is 44, and step 5 the rating prompt unless
        // RatedApp is 8. Even steps open none, and no step sets StartB.
        switch (popup)
        {
            case 0:
                {
                    StartC = false;
                    StartB = false;
                    StartA = false;
                    StartD = false;
                    StartE = false;

                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
            case 1:
                {
                    if (PlayerPrefs.GetInt("Shared") != 88)
                    {
                        StartA = true;
                        StartB = false;
                        StartC = false;
                        StartD = false;
                        StartE = false;
                    }


                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
            case 2:
                {
                    StartC = false;
                    StartB = false;
                    StartA = false;
                    StartD = false;
                    StartE = false;

                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
            case 3:
                {
                    if (PlayerPrefs.GetInt("MorningServicesTrickyHighwayPremiumCars") != 44)
                    {
                        StartC = true;
                        StartB = false;
                        StartA = false;
                        StartD = false;
                        StartE = false;
                    }

                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
            case 4:
                {
                    StartC = false;
                    StartB = false;
                    StartA = false;
                    StartD = false;
                    StartE = false;

                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
            case 5:
                {
                    if (PlayerPrefs.GetInt("RatedApp") != 8)
                    {
                        StartC = false;
                        StartB = false;
                        StartA = false;
                        StartD = true;
                        StartE = false;
                    }


                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
            case 6:
                {
                    StartC = false;
                    StartB = false;
                    StartA = false;
                    StartD = false;
                    StartE = false;

                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
            case 7:
                {
                    if (PlayerPrefs.GetInt("MorningServicesTrickyHighwayPremiumCars") != 44)
                    {
                        StartC = true;
                        StartB = false;
                        StartA = false;
                        StartD = false;
                        StartE = false;
                    }

                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
            case 8:
                {
                    StartC = false;
                    StartB = false;
                    StartA = false;
                    StartD = false;
                    StartE = false;

                    popup = popup + 1;
                    PlayerPrefs.SetInt("PopupBox", popup);
                }
                break;
        }
        // A single save stores the advanced counter and any reset to 1.
        PlayerPrefs.Save();
    }

	/// <summary>
	/// Initialises PlayGameServices, sums the saved per-level times and submits the total as a
	/// score. Lower totals unlock more achievements; a total of 12500, for example, passes the
	/// 14500, 13500 and 12800 thresholds, unlocking the first three.
	/// </summary>
	public virtual void AchievementsUnlocked()
    {
        PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);

        PlayGameServices.setAchievementToastSettings(GPGToastPlacement.BottomCenter, 50);

        totalTime = 0;

        // Reads the keys Level0YT to Level50YT; a missing key adds 0.
        for (int r = 0; r < 51; ++r)
        {
            totalTime += PlayerPrefs.GetFloat("Level" + r + "YT");
        }


        // The cast to long drops the fraction, so 12345.9 is submitted as 12345.
        PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", (long)totalTime);


        // Each threshold that is met both unlocks its achievement and increments it by 100.
        if (totalTime < 14500)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1", true);
            PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_1", 100);
        }


        if (totalTime < 13500)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2", true);
            PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_2", 100);
        }


        if (totalTime < 12800)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_3", true);
            PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_3", 100);
        }

        if (totalTime < 12000)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_4", true);
            PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_4", 100);
        }

        if (totalTime < 11000)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5", true);
            PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_5", 100);
        }

        // The last two achievements depend on stored flags: the premium-cars key equal to 44 and
        // Level29Completed equal to 88.
        if (PlayerPrefs.GetInt("MorningServicesTrickyHighwayPremiumCars") == 44)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_6", true);
            PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_6", 100);
        }

        if (PlayerPrefs.GetInt("Level29Completed") == 88)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_7", true);
            PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_7", 100);
        }
    }
}
