/*
 * While the game runs, lets the camera catch up with helicoMove's reference height, widening the
 * view and lowering the loss detector as it rises.
 */
using UnityEngine;

[System.Serializable]
public class cameraMove : MonoBehaviour
{
	private Transform PersoTransform;
	public Transform helico;
	public float vitesseFollow;
	public Transform detectLoose;
	private float scaleCam;
	public Camera cameraComponent;

	// Use this for initialization
	void Start (){PersoTransform=transform;}
	
	// Update is called once per frame
	void Update ()
	{
		if(Score.pause==false && Score.gameOver==false)
		{
			if(PersoTransform.position.y-helicoMove.hauteurRef < -2)
			{
				// The step is proportional to the gap, so the camera slows as it closes in. For
				// example, a 6-unit gap with vitesseFollow 1 moves 6 units per second.
				PersoTransform.Translate(new Vector3(0, (helicoMove.hauteurRef-PersoTransform.position.y)*vitesseFollow,0)*Time.deltaTime);
				// Lerp clamps, so the size is 5 at y 3.74 or below and 7 at y 17.74 or above.
				scaleCam=Mathf.Lerp(5, 7, (PersoTransform.position.y-3.74f)/14);
				cameraComponent.orthographicSize=scaleCam;
				float tmpDetectLoose=Mathf.Lerp(-7.92f, -10, (scaleCam-5)/2);
				detectLoose.localPosition=new Vector3(detectLoose.localPosition.x, tmpDetectLoose, detectLoose.localPosition.z);
			}
		}
	}
}
