/*
 * Keeps one background-music object alive across scene loads and restores two saved on/off
 * settings when it wakes. Awake settles the single instance, then passes each PlayerPrefs flag to
 * the matching play or pause method. Each of those sets a UIController static flag and writes the
 * preference back; only the music pair also plays or pauses the attached AudioSource.
 */
using UnityEngine;

public class BackGroundAudioloop : MonoBehaviour
{


    public AudioSource bgAudio;
    // Use this for initialization

    void Awake()
    {
        // The first object to wake becomes the instance, and any later copy, such as one in a
        // reloaded scene, is destroyed.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            // Destroy only takes effect at the end of the frame, so this return stops the copy
            // from loading state and starting its own audio.
            return;
        }
        else
        {
            instance = this;
        }
        
        DontDestroyOnLoad(this.gameObject);
        bgAudio = transform.GetComponent<AudioSource>();
        loadSoundState();
        loadMusicState();
    }

    private static BackGroundAudioloop instance = null;
    public static BackGroundAudioloop Instance
    {
        get { return instance; }
    }

    void loadSoundState()
    {
        // Any stored value other than exactly "true" counts as off, and a missing key counts as
        // on.
        string soundState = PlayerPrefs.GetString("MusicSoundEnable", "true");

        if (soundState == "true")
        {
            PlayBGSound();
        }
        else
        {

            PauseBGSound();
        }
    }

    void loadMusicState()
    {
        string soundState = PlayerPrefs.GetString("MusicEnable", "true");

        if (soundState == "true")
        {
            PlayMusicBGSound();

        }
        else
        {
            PauseMusicBGSound();
        }
    }

    public void PlayBGSound()
    {
        UIController.soundEnable = true;
        PlayerPrefs.SetString("MusicSoundEnable", "true");
    }
    public  void PauseBGSound()
    {
        UIController.soundEnable = false;
        PlayerPrefs.SetString("MusicSoundEnable", "false");

    }

    public void PlayMusicBGSound()
    {
        UIController.musicEnable = true;
        PlayerPrefs.SetString("MusicEnable", "true");
        bgAudio.Play();
    }

    public void PauseMusicBGSound()
    {
        UIController.musicEnable = false;
        PlayerPrefs.SetString("MusicEnable", "false");
        bgAudio.Pause();
    }
}
