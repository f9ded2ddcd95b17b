/*
 * Applies the player's chosen character look when the object starts. It reads the saved index from
 * PlayerPrefs key "witchCharacter", which gives 0 if nothing was saved. It uses that index to pick
 * the body sprite and the colour of both arms, then shows or hides the mouth and one of two eye
 * objects. Finally it passes the chosen eye variant to animSpriteMaster.Init.
 */
using UnityEngine;

[System.Serializable]
public class characterTune : MonoBehaviour {


	public SpriteRenderer corps;
	public SpriteRenderer[] bras;
	public GameObject bouche;
	public GameObject[] yeux;

	int witchCharacter;
	public Sprite[] spriteCorpList;
	public Color[] couleurBrasList;

	int wichEyes	;

	public virtual void Start () {
	
		witchCharacter=PlayerPrefs.GetInt("witchCharacter");

		// The index selects entries directly, so spriteCorpList and couleurBrasList need at least
		// index+1 entries each.
		corps.sprite=spriteCorpList[witchCharacter];
		bras[0].color=couleurBrasList[witchCharacter];
		bras[1].color=couleurBrasList[witchCharacter];
		// For example, index 3 hides the mouth, shows yeux[0] and records eye variant 0. An index
		// outside 0–10 changes no objects and leaves wichEyes at its default of 0.
		switch (witchCharacter) {
			case 0 :
				bouche.SetActive(true);
				yeux[0].SetActive(true);
				yeux[1].SetActive(false);
				wichEyes=0;
				break;
			case 1 :
				bouche.SetActive(false);
				yeux[0].SetActive(false);
				yeux[1].SetActive(true);
				wichEyes=1;
				break;
			case 2 :
				bouche.SetActive(false);
				yeux[0].SetActive(false);
				yeux[1].SetActive(true);
				wichEyes=1;
				break;
			case 3 :
				bouche.SetActive(false);
				yeux[0].SetActive(true);
				yeux[1].SetActive(false);
				wichEyes=0;
				break;
			case 4 :
				bouche.SetActive(false);
				yeux[0].SetActive(false);
				yeux[1].SetActive(true);
				wichEyes=1;
				break;
			case 5 :
				bouche.SetActive(true);
				yeux[0].SetActive(true);
				yeux[1].SetActive(false);
				wichEyes=0;
				break;
			case 6 :
				bouche.SetActive(false);
				yeux[0].SetActive(true);
				yeux[1].SetActive(false);
				wichEyes=0;
				break;
			case 7 :
				bouche.SetActive(false);
				yeux[0].SetActive(false);
				yeux[1].SetActive(true);
				wichEyes=1;
				break;
			case 8 :
				bouche.SetActive(true);
				yeux[0].SetActive(true);
				yeux[1].SetActive(false);
				wichEyes=0;
				break;
			case 9 :
				bouche.SetActive(false);
				yeux[0].SetActive(false);
				yeux[1].SetActive(true);
				wichEyes=1;
				break;
			case 10 :
				bouche.SetActive(false);
				yeux[0].SetActive(false);
				yeux[1].SetActive(true);
				wichEyes=1;
				break;
		}
		// Init runs after the switch so it receives the eye variant just chosen.
		GetComponent<animSpriteMaster>().Init(wichEyes);
	}
	
	public virtual void Update () {
	
	}
}
