/*
 * A pickup that, when touched by a crate with no recorded impacts, gives that crate the magnet
 * behaviour, then plays a short destroy effect and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class bonusAimant : MonoBehaviour {
	public GameObject animDestroy;
	GameObject ResultInstance;
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.tag=="caisse" && collider.gameObject.GetComponent<caisseMove>().nbrImpact==0){
			collider.gameObject.AddComponent<bonusOnCaisseAimant>();
			destroyIt((Vector2)collider.transform.position);
		}
	}

	public void destroyIt(Vector2 position){
		ResultInstance=(GameObject)Instantiate(animDestroy,(Vector3)position, Quaternion.identity);
		Destroy(ResultInstance,0.1f);
		Destroy(this.gameObject);
	}
}
