/*
 * Temporary bonus state on a crate. init stores the bonus id and the display prefabs, collisions
 * count impacts, and after the first impact Update toggles the bonus sprite every two seconds.
 * setBonus applies the bonus only while the sprite is shown, and the component removes itself
 * after three more drops or once setBonus runs.
 */
using UnityEngine;

[System.Serializable]
public class bonusMasterTmp : MonoBehaviour {
	public GameObject animDestroy;
	float dureeOn;
	float dureeOff;
	float timing;
	public bool isActive;
	int witchBonus;
	Transform PersoTransform;
	int nbrImpact;
	GameObject spriteBonus;
	Score scoreComponent;
    GameObject ResultInstance;
    public string[] animMortList;
	GameObject affichageViePlus;
	GameObject affichageVieMoins;
	int timingDrop;
	public void init(int tmp,GameObject tmpAffichageViePlus,GameObject tmpAffichageVieMoins){
		PersoTransform=transform;
		witchBonus=tmp;
		affichageViePlus=tmpAffichageViePlus;
		affichageVieMoins=tmpAffichageVieMoins;
		dureeOn=2;
		nbrImpact=0;
		spriteBonus=PersoTransform.Find("affichageBonus").gameObject;
		isActive=true;
		isActive=!isActive;
		scoreComponent=Score.ScoreComponent;

		// Expires three drops after init: an init at 10 dropped makes Update call inactivate at
		// 13.
		timingDrop=Score.dropped+3;

	}


	void Update () {
		//power off on


		if(nbrImpact>0 && Time.time>timing){
			// Toggling starts only after an impact, and because timing starts at zero, the first
			// toggle comes on the first frame after it and then every dureeOn seconds.
			timing=Time.time+dureeOn;
			isActive=!isActive;
			spriteBonus.SetActive(isActive);

		}


		//auto kill
		if(Score.dropped>=timingDrop){
			inactivate();
		}




	}

	void OnCollisionEnter2D (Collision2D  collision){
		nbrImpact=nbrImpact+1;
	}

	public void setBonus(GameObject caisse){
		if(isActive==true){
			switch(witchBonus){
			     case 0 :
				caisse.AddComponent<bonusOnCaisseEnlarge>();
				break;
			case 1:
				caisse.AddComponent<bonusOnCaisseDuplicate>();
				break;
			case 2:
				viePlus();
				break;
			case 3:
				
				viePlus();
				break;
			case 4:
				
				vieMoins();
				break;
			case 5:
				bounce(caisse);
				
				break;
				
			};	
		}

		// Runs whether or not the bonus was applied, so each crate gets one chance at it.
		inactivate();
	}

	/// <summary>
	/// Destroys only this component, leaving the crate and its hidden sprite in place.
	/// </summary>
	public void inactivate(){
		spriteBonus.SetActive(false);
		Destroy(this);
	}

	public void bounce(GameObject caisse){
		caisse.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,500));
	}

	public void viePlus(){
        ResultInstance=(GameObject)Instantiate(affichageViePlus,new Vector3(2,transform.position.y,0), Quaternion.identity);
		iTween.ScaleFrom(ResultInstance,iTween.Hash("x",1.5,"y",1.5,"time",0.2,"easeType","easeOutElastic"));
		iTween.MoveTo(ResultInstance,iTween.Hash("y",ResultInstance.transform.position.y+1.5f,"time",0.6,"easeType","easeOutExpo"));
		Destroy(ResultInstance,2);

        scoreComponent.addLife();
	}

	public void vieMoins(){
		ResultInstance=(GameObject)Instantiate(affichageVieMoins,new Vector3(2,transform.position.y,0), Quaternion.identity);
		iTween.ScaleFrom(ResultInstance,iTween.Hash("x",1.5,"y",1.5,"time",0.2,"easeType","easeOutElastic"));
		iTween.MoveTo(ResultInstance,iTween.Hash("y",ResultInstance.transform.position.y+1.5f,"time",0.6,"easeType","easeOutExpo"));
		Destroy(ResultInstance,2);

		scoreComponent.missed();
	}
}
