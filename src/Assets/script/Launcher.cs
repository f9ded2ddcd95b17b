using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Launcher : MonoBehaviour
{
	[System.NonSerialized]
	public static bool canShowAds;

	// first scene: open level 1, take the ads flag from the no-ads purchase, load the game
	void Start ()
	{
		PlayerPrefs.SetInt("level1unlocked", 1);
		canShowAds = PlayerPrefs.GetInt("noAdsBought") != 1;
		SceneManager.LoadScene("game_01");
	}
}
