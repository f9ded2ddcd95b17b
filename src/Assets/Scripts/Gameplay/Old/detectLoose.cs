/*
 * Handles 2D trigger entries while Score.gameOver is false. A "caisse" crate counts as missed: a
 * tweened death display spawns near the camera, a splash is optional, and the crate is retagged,
 * then destroyed with a particle effect. A "caisseLocked" crate loses physics and movement and is
 * parented to master.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class detectLoose : MonoBehaviour {


	public Score scoreComponent;

	GameObject ResultInstance;

	public GameObject affichageMort;
	public GameObject[] affichageMortMulti;
	public GameObject splash;
	public bool isSplash;

	public Transform master;
	public Transform cameraTransform;
	public GameObject partGameOver;
	public string[] animMortList;
	
	public virtual void OnTriggerEnter2D (Collider2D other) {

		if(!Score.gameOver){
			if (other.gameObject.tag == "caisse") {

				ResultInstance = null;
				if(!Score.isMulti){
				// The crate's side sets x, and Score.vie/3 sets the height: vie 0 sits 0.25 above
				// the camera, vie 3 sits 3 below. animMortList needs an entry for every vie.
				ResultInstance = (GameObject) Instantiate (affichageMort, new Vector3 (Mathf.Sign(other.transform.position.x)*2f, cameraTransform.position.y-3+Mathf.Lerp(3.25f, 0f, Score.vie/3f), 0f), Quaternion.identity);
				ResultInstance.GetComponent<Animator>().Play(animMortList[Score.vie]);
				}else if(!Score.playerDead[Score.playerTurn]){
					ResultInstance = (GameObject) Instantiate (affichageMortMulti[Score.playerTurn], new Vector3 (Mathf.Sign(other.transform.position.x)*2f, cameraTransform.position.y-3f, 0f), Quaternion.identity);
				}

				if(ResultInstance){
				iTween.ScaleFrom(ResultInstance, iTween.Hash("x",1.5f,"y",1.5f, "time", 0.8f, "easeType", "easeOutElastic"));
				iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y+1.5f, "time", 1.2f, "easeType", "easeOutExpo"));
				
				Destroy(ResultInstance,2f);
				}
				
				if(isSplash==true){
				ResultInstance = (GameObject) Instantiate (splash, other.transform.position, Quaternion.identity);
				Destroy(ResultInstance,0.5f);
				}
				// Retagging stops the crate from matching "caisse" again during its half-second
				// wait.
				other.gameObject.tag="caisseKilled";
				StartCoroutine(destroyCaisse(other.gameObject));
				scoreComponent.missed();

				
				
			}else if(other.gameObject.tag == "caisseLocked"){
				// Removing the body, collider and caisseMove leaves the crate fixed under master.
				Destroy(other.gameObject.GetComponent<Rigidbody2D>());
				other.enabled=false;
				Destroy(other.gameObject.GetComponent("caisseMove"));
				other.transform.parent=master;
			}
		}
	}
	public virtual IEnumerator destroyCaisse(GameObject caisse){
	yield return new WaitForSeconds(0.5f);
	Destroy(caisse);
	// Destroy waits until the end of the frame, so the crate's position can still be read here.
	ResultInstance = (GameObject) Instantiate (partGameOver, caisse.transform.position, Quaternion.identity);
	Destroy(ResultInstance,0.3f);
	}
}
