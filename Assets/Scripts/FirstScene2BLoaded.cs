/*
 * Seeds PlayerPrefs defaults and then loads the Menu scene. Each of the two groups runs only while
 * its marker key, OnlyOnce or OnlyOnceA, isn't 22, and each sets its own marker to 22. Everything
 * is saved before the scene change.
 */
using UnityEngine;

public class FirstScene2BLoaded : MonoBehaviour
{
    
    public float[] BestTimeOfGame;
   
	void Start ()
	{
        PlayerPrefs.SetInt("AdNetwork", 1);
        PlayerPrefs.SetInt("AdsTurn", 1);
        // AdNetwork ends as 3, the later write, and this happens on every launch.
        PlayerPrefs.SetInt("AdNetwork", 3);
		if(PlayerPrefs.GetInt("OnlyOnce") != 22)
		{
			AllBestTime();
		}

		if(PlayerPrefs.GetInt("OnlyOnceA") != 22)
		{
			AllBestTimeA();
		}

			
			PlayerPrefs.Save();
			Application.LoadLevel("Menu");
	}
	
	#region AllBestTimeA
	void AllBestTimeA()
	{
		PlayerPrefs.SetInt("GoodDevice",8);
		PlayerPrefs.SetInt("MyQualityDone",0);
		PlayerPrefs.SetInt("newOptions",1);
		PlayerPrefs.SetInt("ControllingD",0);
		PlayerPrefs.SetInt("OnlyOnceA",22);
	}
	#endregion
	
	#region AllBestTime
	void AllBestTime()
	{
        // Writes Level1YT to Level50YT as 300 and sets the ST keys from BestTimeOfGame[1] to [50].
        // The array therefore needs at least 51 entries.
        for (int i = 1; i < 51; i++)
        {
            PlayerPrefs.SetFloat("Level" + i + "YT", 300);

            PlayerPrefs.SetFloat("Level" + i + "ST", BestTimeOfGame[i]);

        }
		PlayerPrefs.SetInt("PopupBox",0);
		PlayerPrefs.SetInt("TractionControl",0);
		PlayerPrefs.SetInt("AntiLock",0);
		PlayerPrefs.SetInt("ESP",28);
		PlayerPrefs.SetFloat("Accelerometer",.48f);
		PlayerPrefs.SetFloat("MusicV",.5f);
		PlayerPrefs.SetFloat("AudioV",.5f);
		PlayerPrefs.SetInt("AntiAliasing",2);
		PlayerPrefs.SetInt("AdsOK",8);
		PlayerPrefs.SetInt("MyQualityDone",0);
		PlayerPrefs.SetInt("newOptions",1);
		PlayerPrefs.SetInt("ControlSystem",0);
		PlayerPrefs.SetInt("OnlyOnce",22);
	}
	#endregion
}
