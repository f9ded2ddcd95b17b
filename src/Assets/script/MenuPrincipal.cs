/*
 * Drives the main menu. Awake fills both best-score labels from the PlayerPrefs key highScoreLevel
 * plus gestionLevel.level and shows the player-count sprite. Start syncs the sound buttons with
 * switchSon. The button handlers change Score.playerNumber or the sound preference, or load
 * scenes. Score.playerNumber stays between 1 and 5 and indexes listSpriteNumberPlayer directly, so
 * that array needs entries up to index 5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;

[System.Serializable]
public class MenuPrincipal : MonoBehaviour
{
	public UnityEngine.UI.Text affichageBest ;
	public UnityEngine.UI.Text affichageBest2 ;
	private Sons sonComponent;
	public UnityEngine.UI.Image cadreNumberPlayer ;
	public Sprite[] listSpriteNumberPlayer;
	public GameObject boutonMenu1 ;
	public GameObject boutonMenu2 ;
	public GameObject boutonSonOn ;
	public GameObject boutonSonOff ;

	void Awake()
	{
		affichageBest.text = PlayerPrefs.GetInt("highScoreLevel"+gestionLevel.level).ToString();
		affichageBest2.text = PlayerPrefs.GetInt("highScoreLevel"+gestionLevel.level).ToString();
		// A player count of 0 is raised to 1 before it indexes the sprite list, so index 0 is
		// never shown.
		if(Score.playerNumber==0) Score.playerNumber = 1 ;
		cadreNumberPlayer.sprite = listSpriteNumberPlayer[Score.playerNumber] ;
	}


	
	void Start()
	{
		sonComponent = Sons.sonComponent;
		// Only the value 0 changes the buttons here; any other value leaves them as set in the
		// scene.
		if(PlayerPrefs.GetInt("switchSon") == 0)
		{
			boutonSonOn.SetActive(true) ;
			boutonSonOff.SetActive(false) ;
		}
	}

	
	public void PlayPressed() {
		SceneManager.LoadScene("game_01");
		// LoadScene only finishes after this frame, so the flag is set before game_01 starts.
		Score.isMulti = false ;
		sonComponent.playPlay();

	}


	public void GameCenterPressed()
	{
		if (PlayGameServices.isSignedIn())
			PlayGameServices.showLeaderboards();
		else
			PlayGameServices.authenticate();
		sonComponent.playMenu();
	}

	
	public void RatePressed() {
		// launch the rate process
		Rate();
		sonComponent.playMenu();
	}
	
	public void SharePressed() {
		// launch the share process
		Share();
		sonComponent.playMenu();
	}


	
	

	public void SoundOnPressed() {
		PlayerPrefs.SetInt("switchSon",1) ;
		boutonSonOn.SetActive(false) ;
		boutonSonOff.SetActive(true) ;
		sonComponent.refreshIsMute();
		sonComponent.playMenu();
	}
	
	public void SoundOffPressed() {
		PlayerPrefs.SetInt("switchSon",0) ;
		boutonSonOn.SetActive(true) ;
		boutonSonOff.SetActive(false) ;
		sonComponent.refreshIsMute();
		sonComponent.playMenu();
	}
	
	
	
	public void PlusPressed() {
		Score.playerNumber ++ ;
		// Wraps around: going up from 5 gives 6, which becomes 1.
		if(Score.playerNumber > 5) Score.playerNumber = 1 ; // max of players in multiMode 
		cadreNumberPlayer.sprite = listSpriteNumberPlayer[Score.playerNumber] ;
		sonComponent.playMenu();
	}
	
	public void MoinsPressed() {
		Score.playerNumber -- ;
		// Wraps the other way: going down from 1 gives 0, which becomes 5.
		if(Score.playerNumber < 1) Score.playerNumber = 5 ; // max of players in multiMode 
		cadreNumberPlayer.sprite = listSpriteNumberPlayer[Score.playerNumber] ;
		sonComponent.playMenu();
	}
	
	// Navigate to the rate page
	public void Rate () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stackbuddies");
	}

	public void Share () {
		string[] toShare = new string[2];
		toShare[0] = "Love to stack! My highscore is "+PlayerPrefs.GetInt("highScore").ToString()+" points in #StackBuddies";
		toShare[1] = "https://itunes.apple.com/app/id0000000000";
		// The tweet carries the current Score.score and a null image path, unlike the game-over
		// share, which passes the screenshot path.
		TwitterWrapper.ShareScore("Love to stack! I just scored "+Score.score+" in #StackBuddies", "http://stackbuddies-games.example/stackbuddies", null);
	}
	
	
	
	
	
}
