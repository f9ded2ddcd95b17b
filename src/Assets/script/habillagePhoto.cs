/*
 * Copies the current Score.score into two text labels once, when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class habillagePhoto : MonoBehaviour
{

	public UnityEngine.UI.Text scoreObject ;
	public UnityEngine.UI.Text scoreObject2 ;

	// Use this for initialization
	void Start () {
	
		scoreObject.text = Score.score.ToString() ;
		scoreObject2.text = Score.score.ToString() ;

	}
	
}
