/*
 * While the game runs, moves a light within a small vertical range according to how upright it
 * stands.
 */
using UnityEngine;

[System.Serializable]
public class caisseLightMove : MonoBehaviour
{
	public Transform lightTransform;
	private Vector3 vecteurRef;
	private float coefOrient;

	// Use this for initialization
	void Start ()
	{
		vecteurRef=Vector3.up;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Score.pause==false && Score.gameOver==false)
		{
			coefOrient=Vector3.Dot(vecteurRef, lightTransform.up);
			// The dot product, from -1 to 1, is remapped to 0..1. For example, a 90-degree tilt
			// gives 0.5, which puts the light at y 0.
			lightTransform.localPosition=new Vector3(lightTransform.localPosition.x, Mathf.Lerp(-0.06f, 0.06f, (coefOrient+1)/2), lightTransform.localPosition.z);
		}
	}
}
