/*
 * Plays background music through one AudioSource and exposes the last started instance through the
 * static musicComponent. The menu, game and game-over clips only start when the PlayerPrefs key
 * switchSon equals 1. Because each play method reads that key again, a changed setting applies on
 * the next call.
 */
using UnityEngine;

public class musicBackground : MonoBehaviour
{
    AudioSource SourceMusic;
    int SwitchMusic;

    public AudioClip soundMusicMenuMain;
    public AudioClip soundMusicGameOver;
    public AudioClip soundMusicGame;

    public static musicBackground musicComponent;
    // Use this for initialization
    public void Start()
    {
        SourceMusic = GetComponent<AudioSource>();
        SwitchMusic = PlayerPrefs.GetInt("switchSon");

        musicComponent = this;

        // GetInt returns 0 for a missing key, so there is no music until switchSon is stored as 1.
        if (PlayerPrefs.GetInt("switchSon") == 1)
        { SourceMusic.clip = soundMusicMenuMain; SourceMusic.Play(); }
    }

    public void StopMusic()
    {
        // Stopping and pausing ignore switchSon, so they also work after the setting is turned
        // off.
        SourceMusic.Stop();
    }

    public void PauseMusic()
    {
        if (SourceMusic.isPlaying) SourceMusic.Pause();
    }

    public void ResumeMusic()
    {
        // Play resumes a paused source; on a stopped source it starts the clip from the beginning.
        if (!SourceMusic.isPlaying) SourceMusic.Play();
    }

    public void PlayMusicGame()
    {
        if (PlayerPrefs.GetInt("switchSon") == 1)
        {
            SourceMusic.clip = soundMusicGame;
            SourceMusic.Play();

        }
    }

    public void PlayMusicGameOver()
    {
        if (PlayerPrefs.GetInt("switchSon") == 1)
        {
            SourceMusic.clip = soundMusicGameOver;
            SourceMusic.Play();

        }

    }
}
