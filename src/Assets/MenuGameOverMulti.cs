/*
 * Runs the multiplayer game-over screen. On Start it shows the winner sprite picked by
 * Score.wicthWon, schedules a screenshot one second later and fires a burst of six star sparks.
 * Play hides the listed buttons, shows Skip and runs exlosionBricks, which frees every tagged box,
 * blows them up one by one and reloads game_01; Skip loads game_01 straight away. Share reads back
 * the file named by MenuGameOver.screenshotFilename. ResultInstance is a scratch field that both
 * coroutines overwrite, so it only ever holds the object spawned last.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;

[System.Serializable]
public class MenuGameOverMulti : MonoBehaviour
{

	public UnityEngine.UI.Image spriteWinner ;
	public Sprite[] spriteWinnerList ;
	public UnityEngine.UI.Image spriteWin ;
	public Sprite spriteTextWinBlanc ;
	public Sprite[] spriteEtoileList ;
	private Sons sonComponent;
	public GameObject sparks ;
	private GameObject ResultInstance ;
	private GameObject cameraMain ;
	public GameObject partExplosion;
	public GameObject flashBlanc ;
	public GameObject[] boutonToHideList;
	public GameObject boutonSkip ;

	void Start()
	{
		// instantiate the photo making process
		StartCoroutine(takePicture());

		sonComponent = Sons.sonComponent;
		// Score.wicthWon indexes both spriteWinnerList and spriteEtoileList, so each array needs
		// an entry for every value it can take; the value 2 also swaps the win text to
		// spriteTextWinBlanc.
		spriteWinner.sprite = spriteWinnerList[Score.wicthWon] ;
		if(Score.wicthWon == 2) spriteWin.sprite = spriteTextWinBlanc ;
		cameraMain = GameObject.Find("Main Camera");
		StartCoroutine(createSparks());

	}
	
	public IEnumerator takePicture() {
		// The capture runs one second after Start, after the sparks started at 0.5 s; Share later
		// looks for this file under Application.persistentDataPath.
		yield return new WaitForSeconds(1);
		Application.CaptureScreenshot(MenuGameOver.screenshotFilename);
	}

	public IEnumerator createSparks()
	{
		yield return new WaitForSeconds(0.5f);
		for(int i = 0 ; i<6 ; i++)
		{
			// Each spark spawns 0.5 above the camera centre at z 0, then flies to a random point
			// within ±2.5 horizontally and ±3 vertically in 0.6 s.
			Vector3 pos = new Vector3(cameraMain.transform.position.x, cameraMain.transform.position.y+0.5f,0);
			ResultInstance = (GameObject)Instantiate( sparks, pos ,Quaternion.identity );
			ResultInstance.GetComponent<SpriteRenderer>().sprite = spriteEtoileList[Score.wicthWon] ;
			ResultInstance.transform.localScale = new Vector3(1,1,1)*Random.Range(0.3f,0.75f);
			iTween.MoveTo(ResultInstance, iTween.Hash("x", (pos.x + Random.Range(-2.5f,2.5f)), "y", (pos.y + Random.Range(-3f,3f)), "time", 0.6f, "easeType", "easeOutExpo"));
			// Shrinking starts at 0.6 s, when the move ends, and lasts 0.1 s; Destroy fires
			// between 0.7 and 1.2 s, so a spark can sit at zero scale for up to half a second.
			iTween.ScaleTo(ResultInstance, iTween.Hash("x", 0 , "y", 0, "time", 0.1f, "easeType", "linear", "delay", 0.6f));
			Destroy(ResultInstance, Random.Range(0.7f,1.2f));

		}
	}


	public void PlayPressed() {
		foreach(GameObject bton in boutonToHideList)
		{
			if(bton) bton.SetActive(false);
		}
		boutonSkip.SetActive(true);
		StartCoroutine(exlosionBricks());
		sonComponent.playPlay();
	}

	public void SkipPressed() {
		// SceneManager.LoadScene only switches scenes after this frame, so the sound call below
		// still runs.
		SceneManager.LoadScene("game_01");
		sonComponent.playPlay();

	}

	public void GameCenterPressed()
	{
		// When the player is not signed in this only starts authentication; a second press is
		// needed to open the leaderboards.
		if (PlayGameServices.isSignedIn())
			PlayGameServices.showLeaderboards();
		else
			PlayGameServices.authenticate();
		sonComponent.playMenu();
	}

	public void RatePressed() {
		// launch rate process
		Rate();
		sonComponent.playMenu();
	}

	public void SharePressed() {
		// launch share process
		Share();
		sonComponent.playMenu();
	}

	public void HomePressed() {
		// return to menu
		SceneManager.LoadScene("menu_01");
		sonComponent.playMenu();
	}

	public void Rate () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stackbuddies");
	}

	public void Share () {
		// If Share is pressed before the one-second capture from takePicture has been written, no
		// file exists here and only an error is logged.
		string path = Path.Combine (Application.persistentDataPath, MenuGameOver.screenshotFilename);
		string[] toShare = new string[3];
		toShare[0] = path;
		toShare[1] = "#StackBuddies! Because playing with " + Score.playerNumber + " players is always better.";
		toShare[2]= "https://itunes.apple.com/app/id0000000000";

		// If image file does not exist, log an error
		if (!File.Exists(path)) {
			Debug.LogError ("there is no screenshot avaialable at path: " + path);
		} else {

				TwitterWrapper.ShareScore("#StackBuddies! Because playing with " + Score.playerNumber + " players is always better.", "http://stackbuddies-games.example/stackbuddies", path);

		}

	}



	public IEnumerator exlosionBricks()
	{
		GameObject[] caisseList = GameObject.FindGameObjectsWithTag("caisse");
		GameObject[] caisseLockedList = GameObject.FindGameObjectsWithTag("caisseLocked");

		for(int i=0 ; i<caisseList.Length ; i++)
		{
			// Boxes that already have a Rigidbody2D are switched to dynamic and unlocked so they
			// fall while the explosions play; this assumes each one also has caisseMove.
			if(caisseList[i].GetComponent<Rigidbody2D>())
			{
				caisseList[i].GetComponent<Rigidbody2D>().isKinematic = false ;
				caisseList[i].GetComponent<caisseMove>().isLocked = false ;
			}
		}

		for(int j=0 ; j<caisseLockedList.Length ; j++)
		{
			if(caisseLockedList[j].GetComponent<Rigidbody2D>())
			{
				caisseLockedList[j].GetComponent<Rigidbody2D>().isKinematic = false ;
				caisseLockedList[j].GetComponent<caisseMove>().isLocked = false ;
			}
			else
			{
				// Locked boxes without a body are detached from their parent and given a heavy,
				// slow-falling Rigidbody2D plus an enabled collider, so they drop on their own.
				caisseLockedList[j].transform.parent = null ;
				Rigidbody2D rigidCaisse = caisseLockedList[j].AddComponent<Rigidbody2D>() ;
				rigidCaisse.mass = 10 ;
				rigidCaisse.drag = 1 ;
				rigidCaisse.angularDrag = 0.5f ;
				rigidCaisse.gravityScale = 0.5f ;
				caisseLockedList[j].GetComponent<BoxCollider2D>().enabled = true ;
			}
		}




		// Each box waits 0.04 s before the next one: 10 boxes and 5 locked boxes take 15 × 0.04 =
		// 0.6 s, then 0.25 s and the 0.1 s flash pass before the reload.
		float delayExplosion = 0.04f ; 

		// Randomize the locked box order for explosion
		for (int t = caisseLockedList.Length - 1; t > 0; t--) 
		{
			// The integer Random.Range excludes its upper bound, so r runs from 0 to t-1 and slot
			// t always swaps with a lower slot; with 3 boxes, t=2 picks 0 or 1, then t=1 picks 0.
			int r = Random.Range(0,t);
			GameObject tmp = caisseLockedList[t];
			caisseLockedList[t] = caisseLockedList[r];
			caisseLockedList[r] = tmp;
		}

		foreach(GameObject cai in caisseList)
		{
			ResultInstance = (GameObject)Instantiate( partExplosion, cai.transform.position ,Quaternion.identity );
			Destroy(ResultInstance,0.3f);
			Destroy(cai);
			sonComponent.playKill();
			yield return new WaitForSeconds(delayExplosion);
		}

		for(int n=0 ; n<caisseLockedList.Length ; n++)
		{
			ResultInstance = (GameObject)Instantiate( partExplosion, caisseLockedList[n].transform.position ,Quaternion.identity );
			Destroy(ResultInstance,0.3f);
			Destroy( caisseLockedList[n] );
			sonComponent.playKill();
			yield return new WaitForSeconds(delayExplosion);
		}

		yield return new WaitForSeconds(0.25f);


		flashBlanc.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		SceneManager.LoadScene("game_01");


	}



	public IEnumerator reframeCamera(float delaytime)
	{
		yield return new WaitForSeconds (delaytime);
		// iTween calls these methods by name through onupdate, so renaming animationSizeCam or
		// animationPosCam breaks the tweens silently.
		iTween.ValueTo (gameObject, iTween.Hash ("from", Camera.main.orthographicSize, "to", 5, "time", 0.1f, "onupdate", "animationSizeCam", "easeType", "easeOutCirc"));
		iTween.ValueTo (gameObject, iTween.Hash ("from", Camera.main.transform.position.y, "to", 3.74f, "time", 0.1f, "onupdate", "animationPosCam", "easeType", "easeOutCirc"));	
	}

	public void animationSizeCam(float tmp)
	{
		Camera.main.orthographicSize = tmp ;
	}

	public void animationPosCam(float tmp)
	{
		// Transform.position returns a copy, so the vector is edited and then assigned back.
		Vector3 pos = Camera.main.transform.position ;
		pos.y = tmp ;
		Camera.main.transform.position = pos ;
	}
}
