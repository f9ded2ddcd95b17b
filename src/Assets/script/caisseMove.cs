/*
 * Governs one dropped crate: it reacts to impacts, scores its first landing, detects perfect
 * stacking, awards stand-up or flip bonuses, and finally locks the crate to the object named
 * N_socle. Update estimates linear and angular speed in that object's local frame by differencing
 * poses between frames. When both stay under 0.01 long enough, it runs the one-time bonus check
 * after 0.1 s or calls lockIt after 0.2 s. lockIt stores the pose relative to N_socle and makes
 * the body kinematic, after which FixedUpdate carries the crate along each physics step. Shared
 * game state is read and written through Score statics.
 */
using UnityEngine;

[System.Serializable]
public class caisseMove : MonoBehaviour
{
	private float timing;
	private Transform PersoTransform;
	private Transform bateau;
	public Rigidbody2D PersoRigid;
	private bool isWaiting;
	private float waitingTiming;
	public int caisseId;
	public bool isLocked;
	private bool otherIsLocked;
	private bool alreadyLocked;
	public Material materialLocked;
	public GameObject part;
	public GameObject partPerfect;
	public GameObject partSuperPerfect;
	private GameObject ResultInstance;
	public int nbrImpact;
	private float timingImpact;
	private Vector3 positionRelative;
	private float rotRelative;
	private int valeurSound;
	private float lastTimeSound;
	private Vector3 oldRelativePosition;
	private Vector3 relativeVelocity;
	private Vector3 oldRelativeRotation;
	private Vector3 relativeAngularVelocity;
	private Vector3 oldRelativePositionBonus;
	private Vector3 oldRelativeRotationBonus;
	private float tmpDebug;
	private Score scoreComponent;
	private Sons sonComponent;
	public GameObject affichagePlus1;
	public GameObject affichagePerfect;
	public GameObject affichageScore;
	public SpriteRenderer  spriteCaisse;
	public bool isSuperPerfect;
	public GameObject nHighLigth;
	public Color couleurPerfect;
	private Color color1;
	public SpriteRenderer spriteCaissePerfect;
	public Sprite[] spritePerfectList;
	public float tmp;
	public bool bonusChecked;
	private bool isWaitingBonusChecked;
	public GameObject affichageStandUp;
	public GameObject affichageFlip;
	public Sprite spriteCaisseFlip;
	public Sprite spriteCaisseStandUp;
	public BoxCollider2D[] boxColliderList;
	public float hauteurCaisse;
	public SpriteRenderer[] spriteList;

	// Use this for initialization
	void Start ()
	{
		PersoTransform=transform;
		PersoRigid = GetComponent<Rigidbody2D>();
		isWaiting=false;
		isWaitingBonusChecked=false;
		bonusChecked=false;
		timing=0;
		// An object named N_socle must exist when the crate starts, or the .transform access
		// throws.
		bateau = GameObject.Find("N_socle").transform;
		nbrImpact=0;
		scoreComponent=Score.ScoreComponent;
		sonComponent=Sons.sonComponent;
		// Seeds the lock baseline so the first velocity sample is not measured from the origin.
		oldRelativePosition=bateau.InverseTransformPoint(PersoTransform.position);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Score.pause==false && Score.gameOver==false)
		{
			timing=timing+Time.deltaTime;
			// The bonus check runs only in single-player, only after a first impact, and only once
			// per crate.
			if(Score.isMulti==false && nbrImpact>0 && bonusChecked==false)
			{
				// Displacement divided by frame time gives units per second; moving 0.0005 in a
				// 0.02 s frame gives 0.025, above the 0.01 threshold.
				relativeVelocity=(bateau.InverseTransformPoint(PersoTransform.position)-oldRelativePositionBonus)/Time.deltaTime;
				oldRelativePositionBonus=bateau.InverseTransformPoint(PersoTransform.position);
				// This measures how fast the up vector changes in N_socle's frame, not an angle in
				// degrees.
				relativeAngularVelocity=(bateau.InverseTransformDirection(PersoTransform.up)-oldRelativeRotationBonus)/Time.deltaTime;
				oldRelativeRotationBonus=bateau.InverseTransformDirection(PersoTransform.up);

				if(relativeVelocity.magnitude<0.01f && relativeAngularVelocity.magnitude<0.01f)
				{
					if(isWaitingBonusChecked==false)
					{
						isWaitingBonusChecked=true;
						waitingTiming=timing;
					}else{
						if(timing>=waitingTiming+0.1f)
						{
							// Set before the angle tests, so the bonus is judged once even when
							// neither bonus applies.
							bonusChecked=true;
							if(gestionLevel.canPerfect==true)
							{
								// The dot of the two up vectors is the cosine of the angle between
								// them: between -0.2 and 0.2 means roughly 78° to 102°, so the
								// crate stands on its side.
								float angleSocle=Vector3.Dot(bateau.up, PersoTransform.up);
								if(angleSocle< 0.2f && angleSocle>-0.2f) //caisse levé
								{
									sonComponent.PlayBonus();
									ResultInstance = Instantiate(affichageStandUp, PersoTransform.position+new Vector3(-1,0.5f, 0), Quaternion.identity) as GameObject;
									iTween.ScaleFrom(ResultInstance, iTween.Hash("x", 1.5, "y", 1.5, "time", 0.8, "easeType", "easeOutElastic"));
									iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y+0.2f, "time", 1.2, "easeType", "easeOutExpo"));
									Destroy(ResultInstance, 1.5f);

									scoreComponent.standUp(5);
									spriteCaisse.sprite=spriteCaisseStandUp;
								}else if(angleSocle<-0.8f)
								{
									sonComponent.PlayBonus();
									ResultInstance = Instantiate(affichageFlip, PersoTransform.position+new Vector3(-1,0.5f, 0), Quaternion.identity) as GameObject;
									iTween.ScaleFrom(ResultInstance, iTween.Hash("x", 1.5, "y", 1.5, "time", 0.8, "easeType", "easeOutElastic"));
									iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y+0.2f, "time", 1.2, "easeType", "easeOutExpo"));
									Destroy(ResultInstance, 1.5f);

									scoreComponent.flip(5);
									spriteCaisse.sprite=spriteCaisseFlip;
								}
							}
						}
					}
				}else{
					isWaitingBonusChecked=false;
				}
			}
			// Only older crates may lock: with dropped 10 and nbrMissed 1, ids up to 5 are
			// eligible.
			if(isLocked==false && caisseId<=Score.dropped-4-Score.nbrMissed)
			{
				relativeVelocity=(bateau.InverseTransformPoint(PersoTransform.position)-oldRelativePosition)/Time.deltaTime;
				oldRelativePosition=bateau.InverseTransformPoint(PersoTransform.position);
				relativeAngularVelocity=(bateau.InverseTransformDirection(PersoTransform.up)-oldRelativeRotation)/Time.deltaTime;
				oldRelativeRotation=bateau.InverseTransformDirection(PersoTransform.up);

				if(relativeVelocity.magnitude<0.01f && relativeAngularVelocity.magnitude<0.01f)
				{
					if(isWaiting==false)
					{
						isWaiting=true;
						waitingTiming=timing;
					}else{
						if(timing>=waitingTiming+0.2f)
						{
							lockIt();
						}
					}
				}else{
					// Any movement resets the wait, so the 0.2 s of stillness must be continuous.
					isWaiting=false;
				}
			}
		}
	}

	void  FixedUpdate (){
		if(isLocked==true)
		{
			PersoRigid.MovePosition(bateau.TransformPoint(positionRelative));
			// The world angle is N_socle's current z angle plus the offset captured at lock time.
			PersoRigid.MoveRotation(bateau.eulerAngles.z+rotRelative);
		}
	}

	public virtual void  lockIt (){
		isLocked=true;
		gameObject.tag="caisseLocked";
		positionRelative=bateau.InverseTransformPoint(PersoTransform.position);
		rotRelative=PersoTransform.eulerAngles.z-bateau.eulerAngles.z;
		// Kinematic, so physics forces no longer move it and only the Move calls in FixedUpdate
		// do.
		PersoRigid.isKinematic=true;
		Destroy(GetComponent<pauseRigid>());
		Destroy(GetComponent<ombreMove>());
		Destroy(GetComponent<caisseLightMove>());
		// Records the highest locked crate in N_socle-local y, together with its transform.
		if(positionRelative.y>Score.hauteurCaisseLocked)
		{
			Score.hauteurCaisseLocked=positionRelative.y;
			Score.caisseLocked=PersoTransform;
		}
	}

	void  OnCollisionEnter2D ( Collision2D collision  ){
		
		// Every collision counts, whatever the crate hits.
		nbrImpact++;
		if(nbrImpact<2)
		{
			// On the first contact only, gravity and both velocities are halved and a particle
			// effect spawns at the first contact point.
			PersoRigid.gravityScale=0.5f;
			PersoRigid.angularVelocity=PersoRigid.angularVelocity*0.5f;
			PersoRigid.velocity=PersoRigid.velocity*0.5f;
			ResultInstance = Instantiate(part, (Vector3)(collision.contacts[0].point), Quaternion.identity) as GameObject;
			Destroy (ResultInstance, 0.5f);
		}

		if(nbrImpact<10 && isLocked==false && otherIsLocked==false )
		{
			// Mathf.Lerp clamps t, so speed 0 gives index 4, speed 3 gives 2, and speed 6 or more
			// gives 0.
			valeurSound=(int)Mathf.Floor(Mathf.Lerp(4.9f, 0, collision.relativeVelocity.magnitude/6));
			sonComponent.playImpact(valeurSound);
		}
		if(Score.isMulti==false)
		{
			float angleTouch;
			// Whichever of the other object's up or its negation points upward is used, so a
			// flipped crate below counts the same as an upright one.
			if (collision.transform.up.y>=0)
			{
				angleTouch=Vector3.Angle(collision.transform.up, bateau.up);
			}else{
				angleTouch=Vector3.Angle(-collision.transform.up, bateau.up);
			}
			
			if(nbrImpact==1 && isSuperPerfect==false && collision.gameObject.tag!="bonus")
			{
				if(gestionLevel.canPerfect==true )
				{
					// A super perfect needs the crate centre within 0.075 horizontally in the
					// struck object's frame, a tilt under 6.5°, and a target not tagged socle.
					if(Mathf.Abs(collision.transform.InverseTransformPoint(PersoTransform.position).x)<0.075f && angleTouch < 6.5f && collision.gameObject.tag!="socle")
					{
						isSuperPerfect=true;
						PersoRigid.velocity=Vector2.zero;
						PersoRigid.angularVelocity=0;
						// Temporarily parents to the struck object to snap directly above it, or
						// below if that object is flipped, with zero local z rotation, then
						// unparents and keeps the snapped world pose.
						PersoTransform.parent=collision.transform;
						if(collision.transform.up.y>=0)
						{
							PersoTransform.localPosition=new Vector3(0, hauteurCaisse,0);
						}else{
							PersoTransform.localPosition=new Vector3(0, -hauteurCaisse,0);
						}
						
						PersoTransform.localEulerAngles=new Vector3(PersoTransform.localEulerAngles.x, PersoTransform.localEulerAngles.y, 0);
						PersoTransform.parent=null;
						
						// Velocities are cleared again after the snap.
						PersoRigid.velocity=Vector2.zero;
						PersoRigid.angularVelocity=0;
						
						scoreComponent.addPerfect();
						ResultInstance = Instantiate(partSuperPerfect, PersoTransform.position, Quaternion.identity) as GameObject;
						Destroy (ResultInstance, 0.2f);
						// The index is clamped to 1..5, so a combo of 0 still uses entry 1 and the
						// list needs at least six sprites.
						spriteCaissePerfect.sprite=spritePerfectList[Mathf.Clamp(Score.comboPerfect,1,5)];
						nHighLigth.SetActive(true);
					}else{
						scoreComponent.missedPerfect();
					}
				}
				// The popup and points come on every first landing, perfect or not, worth 1 +
				// comboPerfect; a combo of 2 gives 3.
				ResultInstance = Instantiate(affichageScore, PersoTransform.position+new Vector3(-1,0.5f, 0), Quaternion.identity) as GameObject;
				ResultInstance.GetComponent<updateAffichageScoreOnGame>().init(1+Score.comboPerfect);
				iTween.ScaleFrom(ResultInstance, iTween.Hash("x", 1.5, "y", 1.5, "time", 0.8, "easeType", "easeOutElastic"));
				iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y+0.25f, "time", 1.2, "easeType", "easeOutExpo"));
				Destroy(ResultInstance, 1);
				scoreComponent.updateScore(1+Score.comboPerfect);
			}
		}
	}
}
