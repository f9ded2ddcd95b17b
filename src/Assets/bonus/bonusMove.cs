/*
 * Floats a bonus on a Lissajous-style path around a fixed x and a height that trails a point
 * between the locked caisse and the helicopter. Start places it, plays the intro animation and
 * sets a lifetime in Score.dropped units. FixedUpdate then moves it each physics step and starts
 * its exit once Score.dropped passes that lifetime.
 */
using UnityEngine;

[System.Serializable]
public class bonusMove : MonoBehaviour {
	Transform PersoTransform;
	Rigidbody2D PersoRigid;

	float goalRot;
	public float frequenceRot;
	public float amplitudeRot;

	public float frequenceRot2;
	public float amplitudeRot2;



	Vector3 goalPos;
	public Vector3 frequencePos;
	public Vector3 amplitudePos;

	public float coefForceTrans;
	public float coefForceRot;
	public float coefHauteur;
	Vector3 forceTrans;
	Vector3 forceRot;
	public float timing;
	float frequenceGeneral;
	float frequenceGeneralStart;
	public float decalage;

	public Animator anim;

	float timingVie;
	bool isWaitForDestroy;
	public float dureeVieMin;
	public float dureeVieMax;
	float hauteur;
	float caisseLockedHauteur;
	Sons sonComponent;
	float positionXREF;
	void Start () {
		PersoTransform=transform;
		positionXREF=PersoTransform.position.x;
		PersoRigid=GetComponent<Rigidbody2D>();
		sonComponent=Sons.sonComponent;
		frequenceGeneralStart=1;
		frequenceGeneral=frequenceGeneralStart;


		// hauteur is still 0 here, so this sets it to the point coefHauteur of the way from the
		// locked caisse to the helicopter, for example caisse y 0, helicopter y 4 and coef 0.5
		// give 2.
		hauteur=(Score.caisseLocked.position.y+(helicoMove.PersoTransform.position.y-Score.caisseLocked.position.y)*coefHauteur)-hauteur;
		// getGoalPos also eases hauteur, so this first placement already moves it a step.
		PersoTransform.position=getGoalPos();


		PersoTransform.eulerAngles=new Vector3(PersoTransform.eulerAngles.x,PersoTransform.eulerAngles.y,getGoalRot());



		anim.Play("bonusIn_01");
		// Mathf.Lerp clamps its factor to 0..1, so a score of 30 or less gives dureeVieMin and 120
		// or more gives dureeVieMax.
		timingVie=Score.dropped+Mathf.Lerp(dureeVieMin,dureeVieMax,(Score.score-30)/90);
	}
	
	void FixedUpdate () {
		if(Score.pause==false && Score.gameOver==false){
		timing=timing+Time.deltaTime;



		PersoRigid.MovePosition (getGoalPos ());



		// isWaitForDestroy keeps destroyIt from running again during the 0.25 seconds before
		// removal.
		if(Score.dropped>timingVie && isWaitForDestroy==false){
			isWaitForDestroy=true;
			destroyIt();

		}
		}
	}

	public void destroyIt(){
		anim.Play("bonusOut_01");
	Destroy(this.gameObject,0.25f);
	}

	public Vector3 getGoalPos(){
		if(Score.caisseLocked){
			caisseLockedHauteur=Score.caisseLocked.position.y;
		}
		else{
			caisseLockedHauteur=0;
		}
		// Moves hauteur toward its target by a deltaTime fraction of the gap per call, so it
		// trails the helicopter smoothly instead of snapping.
		hauteur=hauteur+((caisseLockedHauteur+(helicoMove.PersoTransform.position.y-caisseLockedHauteur)*coefHauteur)-hauteur)*Time.deltaTime;
		return new Vector3(Mathf.Cos(timing*frequencePos.x*Mathf.Deg2Rad)*amplitudePos.x+positionXREF,Mathf.Sin(timing*frequencePos.y*Mathf.Deg2Rad)*amplitudePos.y+hauteur,0);
		
		
	}

	public float getGoalRot(){
		// goalRot is never set in this class, so this is -sin(z)*coefForceRot.
		return Mathf.Sin((PersoTransform.eulerAngles.z-goalRot)*Mathf.Deg2Rad)*-1*coefForceRot;
	}



}
