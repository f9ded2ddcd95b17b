/*
 * Spawns a random flying bonus prefab at the origin in single-player games when flying bonuses are
 * allowed, checking Score.caisseNbr against the next threshold on each frame.
 */
using UnityEngine;

[System.Serializable]
public class creaBonusVolant : MonoBehaviour {
	public GameObject[] bonus;
	
	int frequenceMin;
	int frequenceMax;
	
	int nextTime;
	GameObject ResultInstance;
	// Use this for initialization
	void Start () {
		nextTime=30;
		frequenceMin=6;
		frequenceMax=10;
	}
	
	// Update is called once per frame
	void Update () {
		if(Score.pause==false && Score.gameOver==false && Score.isMulti==false  && gestionLevel.canBonusVolant==true && Score.caisseNbr>=nextTime){
			// The new threshold adds 6 to 9 to the current score.
			nextTime=(int)(Score.score+Random.Range(frequenceMin,frequenceMax));
			creaBonus();
		}

	}

	public void creaBonus(){
			ResultInstance=(GameObject)Instantiate(bonus[Random.Range(0,bonus.Length)],new Vector3(0,0,0), Quaternion.identity);		
	}
}
