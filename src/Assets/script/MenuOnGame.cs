/*
 * Handles the in-game pause and retry buttons; each acts only while Score shows neither game over
 * nor pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;

[System.Serializable]
public class MenuOnGame : MonoBehaviour
{
	public GameObject menuPause ;
	private Sons sonComponent;
	/// <summary>
	/// Holds the last pause menu spawned by PausePressed.
	/// </summary>
	private GameObject ResultInstance ;

	void Start()
	{
		// Caches the shared Sons instance; a button pressed before Start runs would find this
		// field null.
		sonComponent = Sons.sonComponent;
	}

	public void PausePressed() {

		if(!Score.gameOver && !Score.pause)
		{
			sonComponent.playMenu();
			// enter pause mode
			Score.onPause(true,true) ;
			// activate pause menu
			ResultInstance = (GameObject)Instantiate( menuPause, new Vector3(0,0, 0),Quaternion.identity );

		}

	}

	public void RetryPressed() {
		// retry custom level
		if(!Score.gameOver && !Score.pause)
		{
			sonComponent.playPlay();
			SceneManager.LoadScene("game_01");
		}
	}



}
