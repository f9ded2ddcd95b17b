/*
 * Plays a coin pop effect when the object appears: an entry sound, a tween to a random nearby
 * position and tilt, a brief grow, then after one second an exit sound and self-destruction.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class affichageCoinPlusMove : MonoBehaviour
{
	public Vector3 acceleration;
	public Vector3 vitesse;
	private Transform PersoTransform;
	private Vector3 direction;
	
	// Use this for initialization
	IEnumerator Start ()
	{
		PersoTransform=GetComponent<Transform>();
		Sons.sonComponent.playCoinsIn();
		// The sideways offset is 0.5 to 4 units, with its sign taken from a random integer;
		// Mathf.Sign of zero gives 1, so zero moves right.
		iTween.MoveTo(gameObject, iTween.Hash("x", PersoTransform.position.x+Random.Range(0.5f, 4)*Mathf.Sign(Random.Range(-100, 100)), "y", PersoTransform.position.y+Random.Range(-1.6f, 1.6f), "time", 0.6, "easeType", "easeOutExpo")); 
		iTween.RotateTo(gameObject, iTween.Hash("z", Random.Range(-90f, 90f), "time", 0.6, "easeType", "easeOutExpo"));
		// The grow starts at 0.85 s and lasts 0.1 s, so it finishes just before the one-second
		// wait ends and the object is destroyed.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 2, "y", 2, "time", 0.1, "easeType", "easeInExpo", "delay", 0.85));
		yield return new WaitForSeconds(1);
		Sons.sonComponent.playCoinsOut();
		Destroy(gameObject);
	}
}
