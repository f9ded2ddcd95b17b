/*
 * An extra-life pickup. A crate with no impacts that touches it adds a life through the shared
 * Score component, shows a life popup that drifts right, plays a destroy effect at the crate and
 * removes the pickup.
 */
using UnityEngine;

[System.Serializable]
public class bonusViePlus : MonoBehaviour {
	public GameObject animDestroy;
	

	
	Score scoreComponent;
	public GameObject affichage;
	GameObject ResultInstance;
	public string[] animMortList;
	// Use this for initialization
	void Start () {
		scoreComponent=Score.ScoreComponent;
	}
	
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.tag=="caisse" && collider.gameObject.GetComponent<caisseMove>().nbrImpact==0){
			ResultInstance=(GameObject)Instantiate(affichage,transform.position, Quaternion.identity);
			iTween.ScaleFrom(ResultInstance,iTween.Hash("x",1.5,"y",1.5,"time",0.2,"easeType","easeOutElastic"));
			iTween.MoveTo(ResultInstance,iTween.Hash("x",ResultInstance.transform.position.x+0.6f,"time",0.6,"easeType","easeOutExpo"));
			// The popup is removed after two seconds, well after its 0.6 second move has finished.
			Destroy(ResultInstance,2);
			scoreComponent.addLife();

			
			ResultInstance=(GameObject)Instantiate(animDestroy,collider.transform.position, Quaternion.identity);
			Destroy(ResultInstance,0.2f);
			Destroy(this.gameObject);
		}
	}
	
}
