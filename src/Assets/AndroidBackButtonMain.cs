/*
 * Turns the Escape key, which Unity reports for the Android back button, into one action chosen
 * from the shared Score flags: pause a running game, resume a paused one, reload after game over,
 * or show a quit prompt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class AndroidBackButtonMain : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(Score.pause==false && Score.isPlaying==true){
				gameObject.GetComponent<MenuOnGame>().PausePressed();
				
			}
			else if(Score.pause==true && Score.isPlaying==true && Score.gameOver==false){
				// The pause menu is found by its clone name, so that instance must exist while the
				// game is paused.
				GameObject.Find("MenuPause(Clone)").GetComponent<menuPause>().PlayPressed();
				
			}
			if(Score.isPlaying==true && Score.gameOver==true){
				print("gameover");
				
				SceneManager.LoadScene("game_01");
			}
			if(Score.isPlaying==false && Score.gameOver==false && Application.platform == RuntimePlatform.Android){
				Prime31.EtceteraAndroid.showAlert("Quit?", "Are you sure you want to quit?", "Yes", "No");
				
				
			}
		}
	}
}
