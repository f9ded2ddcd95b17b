/*
 * A bouncy bonus object with idle eye animations: Update blinks the eye and shifts the pupil on
 * random timers, and each crate collision plays a sound and a bounce animation, then destroys the
 * object if canDestroyed is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bonusBounce : MonoBehaviour {
	public GameObject animDestroy;
	GameObject ResultInstance;
	public Animator anim;
	public GameObject oeil;
	public GameObject pupille;
	float timingOeil;
	float timingPupille;
	Sons sonComponent;
	public bool canDestroyed;
	// Use this for initialization
	void Start () {
		timingOeil=Time.time+Random.Range(0,3);
		timingPupille=Time.time+Random.Range(0,2);
		sonComponent=Sons.sonComponent;
	}
	
	void Update () {
		if(Time.time>timingOeil){
			// Float Random.Range includes its maximum, so blinks come every 2 to 3 seconds; the
			// integer offsets in Start only stagger the first ones.
			timingOeil=Time.time+Random.Range(2f,3f);
			iTween.ScaleFrom(oeil,iTween.Hash("y",0,"time",0.3f,"easeType","easeOutBack"));
		}
		if(Time.time>timingPupille){
			timingPupille=Time.time+Random.Range(1f,2f);
			iTween.MoveTo(pupille,iTween.Hash("x",Random.Range(-0.065f,0.065f),"y",Random.Range(-0.065f,0.065f),"time",0.1f,"easeType","linear","isLocal",true));
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if(collision.gameObject.tag=="caisse"){
			sonComponent.playBounce();
			anim.Play("bonusBounce_01");
			if(canDestroyed){
				StartCoroutine(destroyIt());
			}
		}
	}

	/// <summary>
	/// The 0.6 second wait lets the bounce animation play before the object is removed.
	/// </summary>
	public IEnumerator destroyIt(){
		yield return new WaitForSeconds(0.6f);
		ResultInstance=(GameObject)Instantiate(animDestroy,transform.position, Quaternion.identity);
		Destroy(ResultInstance,0.1f);
		Destroy(this.gameObject);
	}
}
