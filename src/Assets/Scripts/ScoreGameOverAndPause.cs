/*
 * Ends rounds and pauses play for the Score component. GameOver and GameOverMulti are coroutines
 * that pause physics through onPause, play sounds and animations, reframe the camera, then set
 * gameOver and spawn a result menu. In single player, GameOver can instead offer a free continue,
 * which useFreeContinue resumes and dismissFreeContinue declines. onPause toggles GUI groups and
 * pauseRigid bodies, while the camera helpers run iTween value tweens whose update callbacks set
 * the main camera's size and height.
 */
using System.Collections;
using UnityEngine;

public partial class Score : MonoBehaviour
{
	public virtual IEnumerator GameOverMulti()
	{
		StartCoroutine(sonComponent.playGameOverMulti());
		musicBackground.musicComponent.PlayMusicGameOver();
		animMaster.gameOverMulti();
		// This runs before gameOver is set, because onPause ignores pause requests once gameOver
		// is true; the camera is not animated here but is reframed explicitly half a second later.
		onPause(true, false);
		yield return new WaitForSeconds(0.5f);
		reframeCamera();
		yield return new WaitForSeconds(0.5f);
		// The screenshot waits until the reframe tween has had time to play and is saved under the
		// filename MenuGameOver exposes.
		Application.CaptureScreenshot(MenuGameOver.screenshotFilename);
		yield return new WaitForSeconds(0.2f);
		gameOver = true;
		Instantiate(menuGameOverMulti, new Vector3(0, 0, 0), Quaternion.identity);
	}

	public virtual IEnumerator GameOver()
	{
		StartCoroutine(sonComponent.playGameOver());
		musicBackground.musicComponent.PlayMusicGameOver();
		animMaster.gameOver();
		onPause(true, true);
		yield return new WaitForSeconds(0.5f);
		GameObject[] caisseList = GameObject.FindGameObjectsWithTag("caisse");
		foreach (GameObject caisse in caisseList)
		{
			// Only boxes still moving when paused (saved speed 1 or more) are removed; each costs
			// one point, with a 0.1 second gap between removals.
			if (caisse.gameObject.GetComponent(typeof(pauseRigid)) && !(caisse.gameObject.GetComponent<pauseRigid>().savedVelocity.magnitude < 1))
			{
				ResultInstance = (GameObject)Instantiate(affichageMoins1, caisse.transform.position, Quaternion.identity);
				iTween.ScaleFrom(ResultInstance, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.8f, "easeType", "easeOutElastic"));
				iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y + 0.2f, "time", 1.2f, "easeType", "easeOutExpo"));
				Destroy(ResultInstance, 0.5f);
				ResultInstance = (GameObject)Instantiate(partGameOver, caisse.transform.position, Quaternion.identity);
				Destroy(ResultInstance, 0.3f);
				Destroy(caisse);
				sonComponent.playKill();
				updateScore(-1);
				yield return new WaitForSeconds(0.1f);
			}
		}
		yield return new WaitForSeconds(0.35f);
		GameObject[] affichageMortList = GameObject.FindGameObjectsWithTag("affichageMort");
		foreach (GameObject affichageMort in affichageMortList)
		{
			Destroy(affichageMort);
		}
		// A free continue is offered once per round, and only with at least 10 points and a
		// rewarded ad ready; otherwise the game ends here.
		if (score >= 10 && !usedFreeContinue && Heyzap.HZIncentivizedAd.IsAvailable())
		{
			Instantiate(menuFreeContinue, new Vector3(0, 0, 0), Quaternion.identity);
		}
		else
		{
			gameOver = true;
			GUIToHide1.SetActive(false);
			GUIToHide2.SetActive(false);
			GUIToHide3.SetActive(false);
			GUIToHide4.SetActive(false);
			GUIToHide5.SetActive(false);
			GUIToHide6.SetActive(false);
			GUIToHide6Bis.SetActive(false);
			Instantiate(menuGameOver, new Vector3(0, 0, 0), Quaternion.identity);
		}
	}

	public virtual void reframeCamera()
	{
		// Saves the current framing so reframeCameraIn can return to it.
		oldPositionCamera = Camera.main.transform.position.y;
		oldCamSize = Camera.main.orthographicSize;
		// Mathf.Lerp clamps its factor to 0..1, so heights from 9 to 27 map linearly: a height of
		// 18 gives factor 0.5, camera height 9 and size 15; anything below 9 stays at 6 and 10.
		float cameraPosY = Mathf.Lerp(6, 12, (hauteurCaisseLocked - 9) / 18);
		float cameraOrthoSize = Mathf.Lerp(10, 20, (hauteurCaisseLocked - 9) / 18);
		iTween.ValueTo(gameObject, iTween.Hash("from", oldCamSize, "to", cameraOrthoSize, "time", 1, "onupdate", "animationSizeCam", "easeType", "easeOutExpo"));
		iTween.ValueTo(gameObject, iTween.Hash("from", Camera.main.transform.position.y, "to", cameraPosY, "time", 1, "onupdate", "animationPosCam", "easeType", "easeOutExpo"));
	}

	public virtual void reframeCameraIn(float delay)
	{
		// Returns to the framing saved by reframeCamera; without an earlier reframeCamera call the
		// saved fields still hold zero.
		iTween.ValueTo(gameObject, iTween.Hash("from", Camera.main.orthographicSize, "to", oldCamSize, "time", 1.5f, "onupdate", "animationSizeCam", "easeType", "easeOutExpo", "delay", delay));
		iTween.ValueTo(gameObject, iTween.Hash("from", Camera.main.transform.position.y, "to", oldPositionCamera, "time", 1.5f, "onupdate", "animationPosCam", "easeType", "easeOutExpo", "delay", delay));
	}

	/// <summary>
	/// iTween calls this by name through the onupdate option with each interpolated value, so
	/// renaming it breaks the tween, as with animationPosCam.
	/// </summary>
	public virtual void animationSizeCam(float tmp)
	{
		Camera.main.orthographicSize = tmp;
	}

	public virtual void animationPosCam(float tmp)
	{
		Vector3 cameraPosition = Camera.main.transform.position;
		cameraPosition.y = tmp;
		Camera.main.transform.position = cameraPosition;
	}

	public virtual IEnumerator useFreeContinue()
	{
		usedFreeContinue = true;
		// Resumes with one life and one full heart, then removes bricks that are still falling,
		// once after 0.5 seconds and again after 1.25 seconds.
		vie = 1;
		vieAffichage[0].sprite = spriteViePleine;
		onPause(false, true);
		yield return new WaitForSeconds(0.5f);
		checkFallingBricks();
		yield return new WaitForSeconds(0.75f);
		checkFallingBricks();
	}

	public virtual void checkFallingBricks()
	{
		Rigidbody2D[] rigidbody2DS = FindObjectsOfType(typeof(Rigidbody2D)) as Rigidbody2D[];
		foreach (Rigidbody2D rigid in rigidbody2DS)
		{
			// Skips the object named N_master and any body without pauseRigid; any remaining body
			// with speed above 1 is destroyed.
			if (rigid.gameObject.name != "N_master" && rigid.gameObject.GetComponent(typeof(pauseRigid)))
			{
				if (!(rigid.velocity.magnitude <= 1))
				{
					ResultInstance = (GameObject)Instantiate(partGameOver, rigid.transform.position, Quaternion.identity);
					Destroy(ResultInstance, 0.3f);
					Destroy(rigid.gameObject);
					sonComponent.playKill();
				}
			}
		}
	}

	public virtual void dismissFreeContinue()
	{
		gameOver = true;
		Instantiate(menuGameOver, new Vector3(0, 0, 0), Quaternion.identity);
	}

	/// <summary>
	/// Static so menus can call it, but it works through ScoreComponent, so Awake must already have
	/// run. A pause request is ignored while already paused or after game over, whereas a resume is
	/// always applied.
	/// </summary>
	public static void onPause(bool value, bool isCamAnimated)
	{
		Rigidbody2D[] rigidbody2DS = FindObjectsOfType(typeof(Rigidbody2D)) as Rigidbody2D[];
		if (value == true && !pause && !gameOver)
		{
			pause = true;
			if (!isMulti)
			{
				ScoreComponent.GUIToHide1.SetActive(false);
				ScoreComponent.GUIToHide2.SetActive(false);
				ScoreComponent.GUIToHide3.SetActive(false);
				ScoreComponent.GUIToHide4.SetActive(false);
				ScoreComponent.GUIToHide5.SetActive(false);
			}
			else
			{
				// Multiplayer portraits are toggled from index 1 through playerNumber inclusive.
				for (int n = 1; n <= playerNumber; n++)
				{
					ScoreComponent.GUIperso[n].SetActive(false);
				}
			}
			ScoreComponent.GUIToHide6.SetActive(false);
			ScoreComponent.GUIToHide6Bis.SetActive(false);
			foreach (Rigidbody2D rigid in rigidbody2DS)
			{
				if (rigid.gameObject.GetComponent(typeof(pauseRigid)))
				{
					rigid.gameObject.GetComponent<pauseRigid>().pause(true);
				}
			}
			if (isCamAnimated)
			{
				ScoreComponent.reframeCamera();
			}
		}
		if (value == false)
		{
			pause = false;
			if (!isMulti)
			{
				ScoreComponent.GUIToHide1.SetActive(true);
				ScoreComponent.GUIToHide2.SetActive(true);
				ScoreComponent.GUIToHide3.SetActive(true);
				ScoreComponent.GUIToHide4.SetActive(true);
				ScoreComponent.GUIToHide5.SetActive(true);
			}
			else
			{
				for (int n = 1; n <= playerNumber; n++)
				{
					ScoreComponent.GUIperso[n].SetActive(true);
				}
			}
			ScoreComponent.GUIToHide6.SetActive(true);
			ScoreComponent.GUIToHide6Bis.SetActive(true);
			foreach (Rigidbody2D rigid in rigidbody2DS)
			{
				if (rigid.gameObject.GetComponent(typeof(pauseRigid)))
				{
					rigid.gameObject.GetComponent<pauseRigid>().pause(false);
				}
			}
			if (isCamAnimated)
			{
				ScoreComponent.reframeCameraIn(0);
			}
		}
	}

	public virtual void OnApplicationPause(bool pauseStatus)
	{
		// Unity calls this when the app goes to the background or returns; only backgrounding
		// during active, unpaused play opens the pause menu.
		if (pauseStatus == true && !pause && !gameOver && isPlaying == true)
		{
			Instantiate(menuPause, new Vector3(0, 0, 0), Quaternion.identity);
			onPause(true, true);
		}
	}

	public virtual void getNextPlayer()
	{
		// Wraps around: with playerNumber 3, a turn of 3 advances to 1.
		nextPlayerTurn++;
		if (nextPlayerTurn > playerNumber)
		{
			nextPlayerTurn = 1;
		}
	}

	public virtual void checkForGameOverMulti()
	{
		if (playerLeft == 1)
		{
			// The winner is whoever is queued as the next player at the moment only one player
			// remains.
			wicthWon = nextPlayerTurn;
			StartCoroutine(GameOverMulti());
		}
	}
}
