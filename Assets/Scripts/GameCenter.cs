/*
 * Draws an immediate-mode Game Center screen and pushes the player's saved results to the social
 * platform. Start picks a GUI skin by screen width, reads the saved music and effects volumes,
 * starts looping music, prepares a click sound and asks Social to authenticate the local user. On
 * success, ProcessAuthentication requests the achievement list and calls AchievementsUnlocked.
 * That method sums the saved per-level times, reports the total as a leaderboard score and unlocks
 * the achievements whose thresholds are met. OnGUI redraws the full-screen box and three buttons
 * on every GUI event.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;

[System.Serializable]
public class GameCenter : MonoBehaviour
{
    private GUISkin Guisk;
	
	public GUISkin GuiskNormal;
	public GUISkin GuiskRetina;
	
	private float totalTime;
	
	 public float MusicV=1f;
     public float AudioV=1f;
	 
	 public AudioClip D;
	 public AudioClip A;
	
	 private float DVolume=1f;
	 private AudioSource DAudio;
	 private AudioSource AMusic;
	 public float warLabelFontSize = 40;
	
    public virtual void  Start ()
    {
		if(Screen.width<960)
			{
			Guisk=GuiskNormal;
			}
			else
			{
			Guisk=GuiskRetina;
			}
		
		if(PlayerPrefs.HasKey("MusicV"))
			{
			MusicV=PlayerPrefs.GetFloat("MusicV");
			}
			else
			{
			MusicV=1f;
			}
		
		
		if(PlayerPrefs.HasKey("AudioV"))
		{
		AudioV=PlayerPrefs.GetFloat("AudioV");
		// The effects volume reuses the AudioV key and defaults to 1 when that key has never been
		// saved.
		DVolume=PlayerPrefs.GetFloat("AudioV");
		}
		else
		{
		AudioV=1f;
		DVolume=1f;
		}
		
		AMusic = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		AMusic.loop = true;
		AMusic.playOnAwake = true;
		AMusic.clip = A;
		AMusic.volume = MusicV;
		AMusic.Play();
		
		DAudio = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		DAudio.loop = false;
		DAudio.playOnAwake = false;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		
        Social.localUser.Authenticate (ProcessAuthentication);
    }
	
   public virtual float getScale(){
		// Font size scales linearly from 40 at 1024 pixels wide. A 2048-wide screen gives 80, and
		// a 480-wide one gives 18.75, which the int casts in OnGUI truncate to 18. The result is
		// also stored in the public field.
		warLabelFontSize = 40f * Screen.width / 1024f;
		return warLabelFontSize;
	}
	
    public virtual void  OnGUI ()
    {
        GUI.skin = Guisk;
		GUIStyle stileButton = Guisk.GetStyle("Button");
		stileButton.fontSize = (int)getScale();
		
		GUIStyle stileBox = Guisk.GetStyle("Box");
		stileBox.fontSize = (int)(getScale()*1.1f);
		
		GUI.Box (new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1),"\nGame Center");
		
		
		
		
		
        if (GUI.Button(new Rect(Screen.width*0.27f,Screen.height*0.35f,Screen.width*0.48f, Screen.height*0.15f), "Leaderboard"))
        {
            DAudio.Play();
			Social.ShowLeaderboardUI ();
        }
		
		if (GUI.Button(new Rect(Screen.width*0.27f,Screen.height*0.59f,Screen.width*0.48f, Screen.height*0.15f), "Achievements"))
        {
			DAudio.Play();
            Social.ShowAchievementsUI ();
        }
		
		if (GUI.Button(new Rect(Screen.width*0.31f,Screen.height*0.88f,Screen.width*0.40f, Screen.height*0.12f), "Back"))
        {
			DAudio.Play();
			Application.LoadLevel("MenuReal");
        }
    }
	
	
    public virtual void  ProcessAuthentication ( bool success )
    {
        if (success)
        {
            Social.LoadAchievements (ProcessLoadedAchievements);
			// This runs right after the load request is issued, not in its callback, so it does
			// not wait for the achievement list.
			AchievementsUnlocked();
        }
    }
	
	
    public virtual void  ProcessLoadedAchievements ( IAchievement[] achievements )
    {
		
    }
	
    public virtual void  AchievementsUnlocked ()
    {
		totalTime = 0f;
		
			// The loop sums keys Level0YT through Level50YT. A missing key reads as 0, so levels
			// without a saved time add nothing.
			for (int i = 0; i < 51; i++)
			{
			totalTime+=PlayerPrefs.GetFloat("Level"+i+"YT");		
			}
		
		Debug.Log("totalTime is "+totalTime);
		ReportScoreA((int)totalTime, "TrickyHighwayLeaderBoard");
		

		// Each threshold is checked on its own, so a high total also unlocks every lower tier. For
		// example, 13000 unlocks the 12800, 12000 and 11000 achievements.
		if(totalTime>=14500)
		{
		Social.ReportProgress("TrickyHighwayAchievementRisingTalent", 100f, result => {
        });
		}
		
		if(totalTime>=13500)
		{
		Social.ReportProgress("TrickyHighwayAchievementCallMeAce", 100f, result => {
        });
		}
		
		if(totalTime>=12800)
		{
		Social.ReportProgress("TrickyHighwayAchievementReflexes", 100f, result => {
        });
		}
		
		if(totalTime>=12000)
		{
		Social.ReportProgress("TrickyHighwayAchievementSpeedFreak", 100f, result => {
        });
		}
		
		if(totalTime>=11000)
		{
		Social.ReportProgress("TrickyHighwayAchievementSkilledDriver", 100f, result => {
        });
		}
		
	
		if(PlayerPrefs.GetInt("LanteNoTrickyHighwayPremiumCars")==44)
		{
		Social.ReportProgress("TrickyHighwayAchievementSuperStar", 100f, result => {
        });
		Social.ReportProgress("TrickyHighwayAchievementAwesomePlayer", 100f, result => {
        });
		}
		
		if(PlayerPrefs.GetInt("Level30Completed")==88)
		{
		Social.ReportProgress("TrickyHighwayAchievementBigWinner", 100f, result => {
        });
		}
		
    }
	
	 public virtual void ReportScoreA (int scoreA, String leaderboardID)
    {
        Social.ReportScore (scoreA, leaderboardID, result => {
        });
    }
	
	
	public virtual void Main(){}
}
