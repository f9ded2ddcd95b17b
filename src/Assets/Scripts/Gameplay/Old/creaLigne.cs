/*
 * In single-player only, spawns the stacked line prefabs. The first copy sits at distanceLigne
 * with its bonus display hidden and its ligneBonusMove and BoxCollider2D removed. The loop then
 * places five more copies at distanceLigne×(i+1), so y = 4.1, 8.2, 12.3, 16.4 and 20.5, and
 * initialises each one with a type.
 */
using UnityEngine;

[System.Serializable]
public class creaLigne : MonoBehaviour {


	public GameObject ligne;
	GameObject ResultInstance;

	float nbrLigne;
	[System.NonSerialized]
	public static float distanceLigne;
	int valeurBonusStart;
	int valeurBonusInc;
	public virtual void Start () {
		if(!Score.isMulti){
		nbrLigne=5;
		distanceLigne=4.1f;
		valeurBonusStart=1;
		valeurBonusInc=1;
		
			ResultInstance =(GameObject)Instantiate(ligne,new Vector3(0,distanceLigne,0),Quaternion.identity);
			ResultInstance.transform.Find("affichageValeurBonus").gameObject.SetActive(false);
			Destroy(ResultInstance.GetComponent<ligneBonusMove>());
			Destroy(ResultInstance.GetComponent<BoxCollider2D>());
			for (float i = 0; i < nbrLigne; i ++) {
			ResultInstance =(GameObject)Instantiate(ligne,new Vector3(0,distanceLigne*(i+1),0),Quaternion.identity);
			
				int witchLigne;
				switch ((int)i) {
					case 0 : witchLigne=1;break;
					case 1 : witchLigne=2;break;
					case 2 : witchLigne=0;	break;
					case 3 : witchLigne=2;	break;
					case 4 : witchLigne=0;
						break ;
					default : witchLigne=0;
					break;
				}
				// The loop line whose index equals ligneGoal becomes type 3 while the next level's
				// "unlocked" flag is still 0. With ligneGoal 1, that is the line at y 8.2.
				if(i==gestionLevel.ligneGoal)if(PlayerPrefs.GetInt("level"+(gestionLevel.level+1)+"unlocked")==0)witchLigne=3;
				ResultInstance.GetComponent<ligneBonusMove>().init(witchLigne);
				
			}
		}
	}
}
