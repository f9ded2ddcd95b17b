/*
 * Shows a score on a TextMesh and, whenever updateValue sets a new number, plays an elastic pop
 * where the scale eases from 1.3 down to 1 over 0.75 s while the text briefly rises above its
 * starting height. During pause or game over it snaps to local y 0, and goOut moves it to local y
 * 2.
 */
using UnityEngine;

[System.Serializable]
public class affichageScoreGeneral : MonoBehaviour
{
	private TextMesh spriteScore;
	private float hauteurRef;
	private Transform PersoTransform;

	// Use this for initialization
	void Start () 
	{
		spriteScore = GetComponent<TextMesh>();
		PersoTransform=transform;
		// The starting local height becomes the rest position that animationScale offsets from.
		hauteurRef=PersoTransform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Score.pause==true || Score.gameOver==true)
		{
			transform.localPosition=new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
		}
	}

	public virtual void updateValue ( int score  )
	{
		spriteScore.text = score.ToString();
		// iTween calls animationScale by name each frame with the interpolated value.
		iTween.ValueTo(gameObject,iTween.Hash("from",1.3f,"to",1,"time",0.75,"onupdate","animationScale","easeType","easeOutElastic"));
	}

	public virtual void animationScale ( float value  )
	{
		spriteScore.transform.localScale= new Vector3(value*0.1f,value*0.1f,spriteScore.transform.localScale.z);
		// With value 1.3 the text sits 0.15 above hauteurRef, returning to hauteurRef as value
		// reaches 1.
		float hauteur=hauteurRef+((value-1)*0.5f);
		PersoTransform.localPosition= new Vector3(PersoTransform.localPosition.x, hauteur, PersoTransform.localPosition.z);
	}

	public virtual void goOut (  )
	{
		transform.localPosition=new Vector3(transform.localPosition.x, 2, transform.localPosition.z);
	}
}
