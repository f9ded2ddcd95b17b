/*
 * Decides when a falling crate gets a bonus and which one, spacing bonuses by the Score.dropped
 * count and passing the chosen id to the crate's bonusOnCaisseMaster.
 */
using UnityEngine;

[System.Serializable]
public class CreaBonus : MonoBehaviour {
	public int[] bonusList;

	int frequenceMin;
	int frequenceMax;
	GameObject ResultInstance;
	public GameObject affichageViePlus;
	public GameObject affichageVieMoins;

	int nextTime;

	void Awake(){
		nextTime=Random.Range(3,6);
		frequenceMin=8;
		frequenceMax=12;
	}
	


	public void setBonus(GameObject caisse){
		if(Score.pause==false && Score.gameOver==false && gestionLevel.canBonus==true && Score.dropped>=nextTime){
			// The next bonus is 8 to 11 drops away, since integer Random.Range excludes its
			// maximum: at 10 dropped, the next one lands between 18 and 21.
			nextTime=Score.dropped+Random.Range(frequenceMin,frequenceMax);
			createBonus(caisse);
		}
	}



	public void createBonus(GameObject caisse){
				int choix=bonusList[Random.Range(0,bonusList.Length)];
				if(choix==2 && Score.vie==3){
					choix=1;
				}
				if(choix==5 && Score.dropped<7){
					choix=1;
				}
				caisse.GetComponent<bonusOnCaisseMaster>().Init(choix);
		




	}



}
