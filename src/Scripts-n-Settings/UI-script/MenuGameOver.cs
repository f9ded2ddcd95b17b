/*
 * Runs the game-over screen: it reads the saved coins and the current level, submits the run's
 * score to that level's leaderboard, records any new high score or level unlock, then fills in the
 * score labels. Two coroutines then start: one captures a screenshot for sharing, and one counts
 * crates tagged "caisse" and "caisseLocked" into coins. Pressing Play hides the menu buttons and
 * blows up those same crates before reloading the game scene. Coin and crate state lives in fields
 * shared across coroutines, so exlosionBricks must wait until coinsCount has filled the crate
 * arrays.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Prime31;
using System.IO;



[Serializable]


public class MenuGameOver : MonoBehaviour{

	[NonSerialized]
	public static  string screenshotFilename = "someScreenshot.png";
	private float posBoutton;
	private bool menuIsOn;

	public GameObject N_gameOverObject;	
	public GameObject N_bestObject;
	public GameObject N_scoreObject;

	public Text bestObject;	
	public Text bestObject2;
	public Text scoreObject;	
	public Text scoreObject2;
	public Text levelObject;
	public Text levelObject2;
	public Text coinsObject;
	public Text coinsObject2;

	public GameObject affichageCoinsPlus;
	public GameObject newObject;
	public SpriteRenderer fond;
	public GameObject partExplosion;
	public GameObject affichageLevelUnlocked;
	public Text textLevelUnlocked;

	public GameObject instancePopUp;
	private GameObject ResultInstance;


	private Sons sonComponent;

	public GameObject flashBlanc;
	public GameObject[] boutonToHideList;
	public GameObject boutonSkip;
	
	private string leaderBoardName;
	/// <summary>
	/// Coin count shown on screen: it starts at the saved value and rises by one per crate as
	/// updateCoinsDisplay coroutines finish.
	/// </summary>
	private int nbrCoins;

	/// <summary>
	/// Stays null until coinsCount fills it, and exlosionBricks waits on that null.
	/// </summary>
	private GameObject[] caisseList;
	private GameObject[] caisseLockedList;



	public virtual void  Start (){

		nbrCoins = PlayerPrefs.GetInt("coinsNumber");
		coinsObject.text = nbrCoins.ToString();
		coinsObject2.text = nbrCoins.ToString();

		leaderBoardName = string.Empty;

		// Levels 1 to 10 each map to their own leaderboard key; any other level keeps the empty
		// name, which is still passed to submitScore.
		if(gestionLevel.level == 1)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_01";
		else if(gestionLevel.level == 2)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_02"; 
		else if(gestionLevel.level == 3)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_03"; 
		else if(gestionLevel.level == 4)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_04"; 
		else if(gestionLevel.level == 5)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_05"; 
		else if(gestionLevel.level == 6)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_06"; 
		else if(gestionLevel.level == 7)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_07"; 
		else if(gestionLevel.level == 8)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_08"; 
		else if(gestionLevel.level == 9)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_09"; 
		else if(gestionLevel.level == 10)
			leaderBoardName = "LEADERBOARD_ID_LEVEL_10"; 

		long lScore = (long)Score.score;

		PlayGameServices.submitScore(leaderBoardName,lScore,string.Empty);

		sonComponent = Sons.sonComponent;

		// Must run before the best labels are read, so that a record set by this run is what they
		// display.
		checkHighScore();
		checkUnlockLevel();

		bestObject.text = PlayerPrefs.GetInt("highScoreLevel"+gestionLevel.level).ToString();
		bestObject2.text = PlayerPrefs.GetInt("highScoreLevel"+gestionLevel.level).ToString();
		scoreObject.text = Score.score.ToString();
		scoreObject2.text = Score.score.ToString();
		levelObject.text = "level "+gestionLevel.level;
		levelObject2.text = "level "+gestionLevel.level;

		StartCoroutine(takePicture());
		StartCoroutine(coinsCount());

	}





	public virtual  IEnumerator coinsCount ()
	{
		
		yield return new WaitForSeconds (0.6f);

		caisseList = GameObject.FindGameObjectsWithTag ("caisse");
		caisseLockedList = GameObject.FindGameObjectsWithTag("caisseLocked");
		// The saved total is written once and at once, for example 5 stored plus 3 free and 2
		// locked crates gives 10, while the on-screen count catches up through the delayed
		// coroutines.
		int nbrCoinsdef = nbrCoins + caisseList.Length + caisseLockedList.Length;

		PlayerPrefs.SetInt("coinsNumber",nbrCoinsdef);
		yield return new WaitForSeconds (0.5f);

		foreach(GameObject caisse in caisseList)
		{
		
			StartCoroutine (updateCoinsDisplay());
			// A crate may already be destroyed by exlosionBricks if Play was pressed mid-count,
			// and Unity's null check on a destroyed object skips it.
			if(caisse) ResultInstance = Instantiate(affichageCoinsPlus,caisse.transform.position,Quaternion.identity) as GameObject;
			yield return new WaitForSeconds(0.04f);	
		
		}

		foreach(GameObject caisse in caisseLockedList)
		{

			StartCoroutine (updateCoinsDisplay());
			if(caisse) ResultInstance = Instantiate(affichageCoinsPlus,caisse.transform.position,Quaternion.identity) as GameObject;
			yield return new WaitForSeconds(0.04f);	

		}

	}

	public virtual  IEnumerator updateCoinsDisplay ()
	{
		
		// Each increment lands one second after its coroutine starts, so a count started 0.04 s
		// apart per crate climbs one by one, e.g. 5 to 10 over about 1.2 s.
		yield return new WaitForSeconds (1);
		
		nbrCoins +=1;
		coinsObject.text = nbrCoins.ToString();
		coinsObject2.text = nbrCoins.ToString();
		
	}

	public virtual  IEnumerator takePicture ()
	{


		// If Share is pressed before this capture runs, Share finds no file and returns.
		yield return new WaitForSeconds (0.5f);
		Application.CaptureScreenshot(screenshotFilename);
		
	}

	
	
	public virtual void  PlayPressed (){

		foreach(GameObject bouton in boutonToHideList)
		{
			if(bouton)
				bouton.SetActive(false);
		}

		boutonSkip.SetActive(true);
		// The explosion sequence ends by loading game_01 itself; the skip button shown above loads
		// it at once instead.
		StartCoroutine(exlosionBricks());

	}

	public virtual void  SkipPressed (){
		sonComponent.playPlay();
		SceneManager.LoadScene("game_01");
	}

	public virtual void  GameCenterPressed (){
		
		// Unsigned players are sent to sign in instead of to the leaderboard, and must press again
		// to see it.
		if(PlayGameServices.isSignedIn())
			PlayGameServices.showLeaderboards();
		else
			PlayGameServices.authenticate();
		
		sonComponent.playMenu();
		
	}
	
	public virtual void  RatePressed (){
		Rate();
		sonComponent.playMenu();
	}
	
	public virtual void  SharePressed (){

		Share();
		sonComponent.playMenu();

	}

	public virtual void  HomePressed (){
		

		SceneManager.LoadScene("menu_01");
		
		sonComponent.playMenu();		
		
	}
	
	public virtual void  ResetPressed (){
		
		// Wipes every saved key, including coins, per-level high scores and unlock flags, before
		// restarting from the launcher scene.
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene("launcher");
		
	}
	
	


	public virtual void checkHighScore(){

		// The comparison is strict, so tying the stored best shows no "new" badge. A missing key
		// reads as 0.
		if(Score.score > PlayerPrefs.GetInt("highScoreLevel"+gestionLevel.level))
		{
			PlayerPrefs.SetInt("highScoreLevel"+gestionLevel.level,(int)Score.score);

		    newObject.SetActive(true);
			StartCoroutine(sonComponent.playHighScore());
		}


	}
	
	public virtual void checkUnlockLevel(){

		// The last level has nothing to unlock. Otherwise, for example, level 3 with goal 50 and
		// score 60 sets "level4unlocked" to 1, but only the first time.
		if(gestionLevel.level != gestionLevel.nbrLevelMax)
		{
			if(PlayerPrefs.GetInt("level"+(gestionLevel.level+1).ToString()+"unlocked") == 0 
			   && Score.score >= gestionLevel.levelGoal)
			{
				PlayerPrefs.SetInt("level"+(gestionLevel.level+1).ToString()+"unlocked",1);
				affichageLevelUnlocked.SetActive(true);
				textLevelUnlocked.text = "level "+(gestionLevel.level+1);
				sonComponent.playLevelUnlocked();
			}
		
		}


	}	
	




	
	public virtual void Rate ()
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.stackbuddies");
	}
	
	public virtual void Share ()
	{

		string filePath = Path.Combine(Application.persistentDataPath, MenuGameOver.screenshotFilename);
		
		
		string[] path = new string[3];
		
		path[0] = filePath;
		path[1] = "Love to stack! I just scored "+Score.score+" in #StackBuddies";
		path[2] = "https://itunes.apple.com/app/idAPP_STORE_ID";
		
		// Without a captured screenshot the error is logged and nothing is shared.
		if(!File.Exists(filePath))
		{
			Debug.LogError("there is no screenshot avaialable at path: " + filePath);
			return;
		}		
		
		TwitterWrapper.ShareScore(@"Love to stack! I just scored "+Score.score+" in #StackBuddies","http://stackgame.example/stackbuddies",filePath);
	}

	
	public virtual  IEnumerator exlosionBricks (){

		// the crate lists are filled by coinsCount
		while(caisseList == null) yield return null;

		foreach (GameObject caisse in caisseList)
		{
			// Only crates that already have a body are switched to dynamic with low gravity and
			// unlocked.
			if(caisse.GetComponent<Rigidbody2D>())
			{
				caisse.GetComponent<Rigidbody2D>().isKinematic = false;
				caisse.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
				caisse.GetComponent<caisseMove>().isLocked = false;
			}
			
		}		

		foreach (GameObject caisse in caisseLockedList)
		{
			if(caisse.GetComponent<Rigidbody2D>())
			{
				caisse.GetComponent<Rigidbody2D>().isKinematic = false;
				caisse.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
				caisse.GetComponent<caisseMove>().isLocked = false;
				
			}
			else
			{
				// Locked crates without a body are detached from their parent so they move alone,
				// then given a body and an enabled collider so they fall and collide.
				caisse.transform.parent = null;

	            Rigidbody2D rigidCaisse = caisse.AddComponent<Rigidbody2D>();
				
				rigidCaisse.mass = 10.0f;
				rigidCaisse.drag = 1.0f;
				rigidCaisse.angularDrag = 0.5f;
				rigidCaisse.gravityScale = 0.5f;
				caisse.GetComponent<BoxCollider2D>().enabled = true;
			}
			
		}

		var delayExplosion = 0.04f;

		// Swaps each slot from the last down to index 1 with a random lower index (Range's int max
		// is exclusive), so locked crates burst in random order.
		for (int i = caisseLockedList.Length-1; i>0; i--) {
			var r = UnityEngine.Random.Range(0,i);
			var tmp = caisseLockedList[i];
			caisseLockedList[i] = caisseLockedList[r];
			caisseLockedList[r] = tmp;
		}

		for(int i=0;i<caisseLockedList.Length;i++)
		{		
			ResultInstance = Instantiate(partExplosion,caisseLockedList[i].transform.position,Quaternion.identity) as GameObject;
			// The effect is removed 0.3 s after it spawns, while the crate itself is destroyed
			// right away.
			Destroy(ResultInstance,0.3f);
			Destroy(caisseLockedList[i]);
			
			sonComponent.playKill();
			yield return new WaitForSeconds(delayExplosion);
		}


		foreach(GameObject caisse in caisseList)
		{

			ResultInstance = Instantiate(partExplosion,caisse.transform.position,Quaternion.identity) as GameObject;
			Destroy(ResultInstance,0.3f);
			Destroy(caisse);

			sonComponent.playKill();
			yield return new WaitForSeconds(delayExplosion);
			
		}



			// Pause after the last burst, then a short white flash before the scene reload.
			yield return new WaitForSeconds(0.75f);

		flashBlanc.SetActive(true);
		yield return new WaitForSeconds(0.05f);

		SceneManager.LoadScene("game_01");

	}
	

	public virtual  IEnumerator reframeCamera (float delaytime) {
		
		yield return new WaitForSeconds(delaytime);

				// iTween calls animationSizeCam and animationPosCam by name on each update, so
				// renaming those methods stops the camera moving without any compile error.
				iTween.ValueTo(gameObject, iTween.Hash("from", Camera.main.orthographicSize, "to", 5, "time", 0.1f,"onupdate", "animationSizeCam", "easeType", "easeOutCirc"));
				iTween.ValueTo(gameObject, iTween.Hash("from", Camera.main.transform.position.y, "to", 3.74f, "time", 0.1f,"onupdate", "animationPosCam", "easeType", "easeOutCirc"));
	}
	
	public virtual void  animationSizeCam (float tmp) {
		
			Camera.main.orthographicSize = tmp;
	}
	
	
	public virtual void  animationPosCam (float tmp) {
		
				// The position is copied, edited and assigned back because transform.position
				// returns a struct copy.
				Vector3 posCam = Camera.main.transform.position;
				posCam.y = tmp;
				Camera.main.transform.position = posCam;
	}
	
}
