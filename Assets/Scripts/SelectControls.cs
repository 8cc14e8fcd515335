/*
 * A two-page control-scheme chooser drawn with immediate-mode GUI. Page 8 and page 9 each describe
 * one scheme. Their Select button stores ControlSystem (2 on page 8, 0 on page 9) and loads the
 * Loading scene. Next and Back swap pages and tell the two button objects, through PageA and
 * PageB, which one shows its texture. Start picks a skin by screen width and creates the click
 * source. After a 0.1 s delay it activates ButtonBased, because that object's own Start clears its
 * texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class SelectControls : MonoBehaviour {
	private GUISkin Guisk;
	public GUISkin GuiskNormal;
	public GUISkin GuiskRetina;
	public AudioClip D;
	private float DVolume;
	private AudioSource DAudio;
	/// <summary>
	/// Captions of the select buttons on page 8 and page 9.
	/// </summary>
	private string sel;
	private string selA;
	public GameObject AccelButton;
	public GameObject ButtonBased;
	public int Page;
	public float warLabelFontSize;
	public SelectControls() {
		DVolume = 1.0f;
		sel = "Select";
		selA = "Select";
		// Start replaces this with 9 before the first delay, so page 8 only appears through Next
		// or Back.
		Page = 8;
		warLabelFontSize = 40.0f;
	}
	public virtual IEnumerator  Start () {
		Time.timeScale = 1;
		// Screens 960 pixels wide or wider get the retina skin.
		if (Screen.width >= 960) {
			Guisk = GuiskRetina;
		} else {
			Guisk = GuiskNormal;
		}
		DAudio=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
		DAudio.loop = false;
		DAudio.playOnAwake = false;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		congrats();
		// Page is set before the yield, so the first frames already draw page 9 even though the
		// button textures switch 0.1 s later.
		Page = 9;
		yield return new WaitForSeconds (0.1f);
		ButtonBased.SendMessage ("PageA");
		AccelButton.SendMessage ("PageB");
	}
	public virtual void congrats () {
		if (PlayerPrefs.GetInt("ControlSystem") == 2) {
			sel = "Select";
			selA = "Select";
		}
		if (PlayerPrefs.GetInt("ControlSystem") == 0) {
			sel = "Select";
			selA = "Select";
		}
	}
	public virtual float getScale () {
		// Font size scales linearly with width: 1024 gives 40, 2048 gives 80, and 768 gives 30.
		// Each call also overwrites the warLabelFontSize field.
		warLabelFontSize = 40f*Screen.width/1024f;
		return warLabelFontSize;
	}
	public virtual void OnGUI () {
		GUI.skin = Guisk;
		GUIStyle buttonSkin = GUI.skin.GetStyle("Button");
		GUIStyle boxSkin = GUI.skin.GetStyle("Box");
		GUIStyle labelSkin = GUI.skin.GetStyle("Label");
		GUIStyle windowSkin = GUI.skin.GetStyle("Window");
		GUIStyle musicStyle = Guisk.GetStyle("musicSlider");
		GUIStyle musicThumb = Guisk.GetStyle("musicSliderThumb");
		GUIStyle soundThumb = Guisk.GetStyle("soundSliderThumb");
		GUIStyle onoff = Guisk.GetStyle("onOffSliderThumb");
		buttonSkin.fontSize = (int)getScale();
		labelSkin.fontSize = (int)getScale();
		// The box font is 1.2 times the base, for example 48 at a width of 1024.
		boxSkin.fontSize = (int)(getScale()*1.2f);
		windowSkin.fontSize = (int)getScale();
		musicStyle.fontSize = (int)getScale();
		if (Page == 8) {
			GUI.Label(new Rect(Screen.width*-0.1f,Screen.height*0,Screen.width,Screen.height*0.12f),"More Precise but challenging");
			if (GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0,Screen.width*0.2f,Screen.height*0.12f),"Close")) {
				DAudio.Play();
				PlayerPrefs.SetInt("Controll"+"ing"+"D",88);
				PlayerPrefs.Save();
				Application.LoadLevel("Loading");
			}
			if (GUI.Button(new Rect(Screen.width*0.32f,Screen.height*0.88f,Screen.width*0.35f,Screen.height*0.12f),sel)) {
				DAudio.Play();
				// Page 8's scheme is stored as 2, and page 9 and MainMenuButtonBased store 0.
				PlayerPrefs.SetInt("ControlSystem",2);
				PlayerPrefs.SetInt("Controll"+"ing"+"D", 88);
				PlayerPrefs.Save();
				sel="Selected";
				selA="Selected";
				Application.LoadLevel("Loading");
			}
			// With only two pages, Next and Back both lead to the other page and do the same
			// thing.
			if (GUI.Button(new Rect(Screen.width*0.73f,Screen.height*0.88f,Screen.width*0.27f,Screen.height*0.12f),"Next>>")) {
				DAudio.Play();
				ButtonBased.SendMessage ("PageA");
				AccelButton.SendMessage ("PageB");
				Page = 9;
			}
			if (GUI.Button (new Rect(Screen.width*0,Screen.height*0.88f,Screen.width*0.27f,Screen.height*0.12f),"<<Back")) {
				DAudio.Play();
				ButtonBased.SendMessage ("PageA");
				AccelButton.SendMessage ("PageB");
				Page = 9;
			}
		}
		if (Page == 9) {
			GUI.Label(new Rect(Screen.width*-0.1f,Screen.height*0,Screen.width,Screen.height*0.12f),"Less Precise but easy to play");
			if (GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0,Screen.width*0.2f,Screen.height*0.12f),"PLAY")) {
				DAudio.Play();
				PlayerPrefs.SetInt("Controll"+"ing"+"D",88);
				PlayerPrefs.Save();
				Application.LoadLevel("Loading");
			}
			if (GUI.Button(new Rect(Screen.width*0.32f,Screen.height*0.88f,Screen.width*0.35f,Screen.height*0.12f),selA)) {
				DAudio.Play();
				PlayerPrefs.SetInt("ControlSystem",0);
				PlayerPrefs.SetInt("Controll"+"ing"+"D", 88);
				PlayerPrefs.Save();
				sel="Selected";
				selA="Selected";
				Application.LoadLevel("Loading");
			}
			if (GUI.Button(new Rect(Screen.width*0.73f,Screen.height*0.88f,Screen.width*0.27f,Screen.height*0.12f),"Next>>")) {
				DAudio.Play();
				// Leaving page 9 hides ButtonBased and activates AccelButton, the reverse of the
				// page-8 buttons.
				ButtonBased.SendMessage ("PageB");
				AccelButton.SendMessage ("PageA");
				Page = 8;
			}
			if (GUI.Button (new Rect(Screen.width*0,Screen.height*0.88f,Screen.width*0.27f,Screen.height*0.12f),"<<Back")) {
				DAudio.Play();
				ButtonBased.SendMessage ("PageB");
				AccelButton.SendMessage ("PageA");
				Page = 8;
			}
		}
	}
}
