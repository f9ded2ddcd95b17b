/*
 * Turns a crate into a magnet once it rests on the boat. Update tracks the crate's motion relative
 * to N_socle, and after 0.1 seconds of near stillness it adds a trigger circle of radius 1. Crates
 * with no impacts that enter that circle are pulled toward this crate, and the component removes
 * itself 12 seconds later.
 */
using UnityEngine;

[System.Serializable]
public class bonusOnCaisseAimant : MonoBehaviour {
	float timing;
	Transform PersoTransform;
	Transform bateau;
	Rigidbody2D PersoRigid;
	bool isWaiting;
	float waitingTiming;
	caisseMove caisseMoveComponent;
	public GameObject part;
	GameObject ResultInstance;
	Vector3 positionRelative;
	float rotRelative;
	Vector3 oldRelativePosition;
	Vector3 relativeVelocity;
	Vector3 oldRelativeRotation;
	Vector3 relativeAngularVelocity;
	Sons sonComponent;
	public bool isUsed;
	bool effectIsOn;
	CircleCollider2D circle;
	Vector2 forceAimant;

	float timingVie;
	// Use this for initialization
	void Start () {
		bateau=GameObject.Find("N_socle").transform;
	
		PersoTransform=transform;
		PersoRigid=GetComponent<Rigidbody2D>();
		caisseMoveComponent=GetComponent<caisseMove>();
	

	}
	
	// Update is called once per frame
	void Update () {
		if(Score.pause==false && Score.gameOver==false){
			timing=timing+Time.deltaTime;
			if(caisseMoveComponent.isLocked==false){
				// Velocities are measured in the boat's local frame, so a crate riding the moving
				// boat counts as still.
				relativeVelocity=(bateau.InverseTransformPoint(PersoTransform.position)-oldRelativePosition)/Time.deltaTime;
				oldRelativePosition=bateau.InverseTransformPoint(PersoTransform.position);
				
				relativeAngularVelocity=(bateau.InverseTransformDirection(PersoTransform.up)-oldRelativeRotation)/Time.deltaTime;
				oldRelativeRotation=bateau.InverseTransformDirection(PersoTransform.up);
				
				// Any frame above 0.2 units per second of linear speed, or 0.1 of angular change,
				// restarts the stillness wait.
				if(!(relativeVelocity.magnitude<0.2f && relativeAngularVelocity.magnitude<0.1f)){
					isWaiting=false;
				}
				else{
					if(isWaiting==false){
						isWaiting=true;
						waitingTiming=timing;
					}
					else{
						if(timing>=waitingTiming+0.1f){
							
							// isUsed makes sure the collider is added only once per component.
							if(isUsed==false){
								isUsed=true;
								effectIsOn=true;
								circle=gameObject.AddComponent<CircleCollider2D>();
								circle.radius=1;
								circle.isTrigger=true;
								timingVie=Time.time+12;
								
								
							}
							
							
							
							
							
						}
						
						
						
					}
				}
				
			}
			if(effectIsOn==true){
				if(Time.time>timingVie){
					Destroy(this);
				}
			}


		}

	}

	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.tag=="caisse" && collider.gameObject.GetComponent<caisseMove>().nbrImpact==0 ){
			forceAimant=(Vector2)(PersoTransform.position-collider.transform.position);
			// Normalizing drops the distance, so the 2000 force toward this crate does not grow or
			// fade with range.
			forceAimant=forceAimant.normalized*2000;
			collider.attachedRigidbody.AddForce(forceAimant);
		}

	}
}
