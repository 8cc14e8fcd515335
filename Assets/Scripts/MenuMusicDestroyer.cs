/*
 * Plays menu music on an object that survives scene loads. Start uses the volume saved under
 * MusicV if that key exists, otherwise 1, and starts a looping AudioSource. ChangeVolume re-reads
 * MusicV and applies it, and the stop and play methods act only once the source exists.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MenuMusicDestroyer : MonoBehaviour {
    public AudioClip D;
    public float DVolume;
    public AudioSource DAudio;
    public MenuMusicDestroyer() {
        DVolume = 1.0f;
    }
    public virtual void Start () {
        DontDestroyOnLoad(gameObject);
        if (PlayerPrefs.HasKey("MusicV")) {
            DVolume = PlayerPrefs.GetFloat("MusicV");
        }
        DAudio=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
        DAudio.loop = true;
        DAudio.playOnAwake = true;
        DAudio.clip = D;
        DAudio.volume = DVolume;
        DAudio.Play();
    }
    public virtual void ChangeVolume () {
        // There is no HasKey check here, so a missing key reads as 0.
        DVolume = PlayerPrefs.GetFloat("MusicV");
        DAudio.volume = DVolume;
    }
    public virtual void StopMenuMusic () {
        if (DAudio) {
            DAudio.Stop();
            Debug.Log("Player has called for StopMenuMusic");
        }
    }
    public virtual void PlayMenuMusic () {
        if (DAudio) {
            Debug.Log("Player has called for PlayMenuMusic");
            DAudio.Play();
        }
    }
}
