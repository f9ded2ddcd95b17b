using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class androidBackButtonOtherScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			SceneManager.LoadScene("game_01");
			
		}
	}
}
