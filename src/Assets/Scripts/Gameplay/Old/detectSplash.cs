/*
 * When a trigger tagged "caisse" enters, spawns a splash at that object and destroys it after 0.5
 * seconds. It also plays the missed sound and the splash animation.
 */
using UnityEngine;

[System.Serializable]
public class detectSplash : MonoBehaviour {
	GameObject ResultInstance;
	
	
	public GameObject splash;
	Sons sonComponent;

	public animSpriteMaster animMaster;
	public virtual void Start () {
		
		// Cached from the shared Sons instance, so Sons must have set it before this Start runs.
		sonComponent=Sons.sonComponent;
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
		
		if (other.gameObject.tag == "caisse") {
			ResultInstance = (GameObject) Instantiate (splash, other.transform.position, Quaternion.identity);
			
			Destroy(ResultInstance,0.5f);
			sonComponent.playPreMissed();

			animMaster.spalsh();
		}
	}
}
