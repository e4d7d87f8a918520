/*
 * Holds the menu's audio sources and plays each only while its flag is 1: effects go through
 * PlaySound, which checks soundOn, and the menu music checks musicOn. Awake sets the static
 * Instance and loads both flags from PlayerPrefs, each defaulting to 1 when nothing was saved.
 */
using UnityEngine;

/// <summary>
/// Plays the menu's sounds while sound is on and its music while music is on; both flags are saved
/// as "SoundOn" and "MusicOn" (1 on, 0 off).
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public static int soundOn = 1;
    public static int musicOn = 1;

    public AudioSource buttonClick;
    public AudioSource addCoins;
    public AudioSource levelSelected;
    public AudioSource levelUnlock;
    public AudioSource lockedWorldClick;
    public AudioSource worldsToLevelsSwipe;
    public AudioSource menuMusic;

    void Awake()
    {
        Instance = this;
        // Any saved value other than 1, such as 0, counts as off in the checks below.
        soundOn = PlayerPrefs.GetInt("SoundOn", 1);
        musicOn = PlayerPrefs.GetInt("MusicOn", 1);
    }

    public void Play_ButtonClick()
    {
        PlaySound(buttonClick);
    }

    public void Play_AddCoins()
    {
        PlaySound(addCoins);
    }

    public void Play_LevelSelected()
    {
        PlaySound(levelSelected);
    }

    public void Play_LevelUnlock()
    {
        PlaySound(levelUnlock);
    }

    public void Play_LockedWorldClick()
    {
        PlaySound(lockedWorldClick);
    }

    public void Play_WorldsToLevelsSwipe()
    {
        PlaySound(worldsToLevelsSwipe);
    }

    public void Play_MenuMusic()
    {
        if (musicOn == 1)
        {
            menuMusic.Play();
        }
    }

    public void Stop_MenuMusic()
    {
        // Stops the music whatever musicOn holds, so it can be silenced after the flag is turned
        // off.
        menuMusic.Stop();
    }

    void PlaySound(AudioSource sound)
    {
        if (soundOn == 1)
        {
            sound.Play();
        }
    }
}
