/*
 * Destroys its own GameObject whenever deleteIt is called.
 */
using UnityEngine;

[System.Serializable]
public class bk : MonoBehaviour {


	public virtual void deleteIt(){

		Destroy(gameObject);
	}
}
