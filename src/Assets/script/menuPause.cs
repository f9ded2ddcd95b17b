/*
 * Pause overlay that pauses the music when it opens. Its buttons resume play by destroying the
 * overlay and unpausing Score, or reload the game scene to retry or go home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class menuPause : MonoBehaviour {
    float posBouttonRetry;
    float posBouttonPlay;
    float posBouttonMenu;
    Sons sonComponent;
    // Use this for initialization
    public void Start () {
        sonComponent = Sons.sonComponent;
        // Integer division: at a width of 1080, this gives 540 - 130 = 410.
        posBouttonRetry = Screen.width / 2 - 130;
        posBouttonPlay = Screen.width / 2 + 10;
        posBouttonMenu = -150;
        musicBackground.musicComponent.PauseMusic();
    }

    public void PlayPressed()
    {
        sonComponent.playPlay();
        Destroy(gameObject);
        Score.onPause(false,true);
        musicBackground.musicComponent.ResumeMusic();
     

    }


    public void RetryPressed()
    {

        sonComponent.playPlay();
        // Score.pause is static and survives the scene reload, so it is cleared first.
        Score.pause = false;
        SceneManager.LoadScene("game_01");
    }

    public void HomePressed()
    {
        Score.isPlaying = false;
        SceneManager.LoadScene("game_01");
        sonComponent.playMenu();
    }


    public void animationBouttonPlay(float value)
    {
        posBouttonPlay = value;
    }

    public void animationBouttonRetry(float value)
    {
        posBouttonRetry = value;
    }

    public void animationBouttonMenu(float value)
    {
        posBouttonMenu = value;
    }
}
