/*
 * Builds the current level and keeps its rules in static fields that other scripts read, such as
 * ligneGoal and level, which creaLigne uses. Awake defaults the level to 1 on first use. Start
 * registers this instance, styles the background by level, runs the matching builder and then asks
 * Drop for the first block. Each builder sets the block type, the goals and the bonus flags. It
 * then resizes the platform object "N_socle", may retune its socleMove oscillation, and spawns
 * bounce or obstacle prefabs configured through their components.
 */
using UnityEngine;

[System.Serializable]
public class gestionLevel : MonoBehaviour {


	[System.NonSerialized]
	public static int level;
	[System.NonSerialized]
	public static int nbrLevelMax;
	[System.NonSerialized]
	public static int nbrLevelMin;
	/// <summary>
	/// Set to 75 by every builder.
	/// </summary>
	[System.NonSerialized]
	public static int levelGoal;
	[System.NonSerialized]
	public static int ligneGoal;
	/// <summary>
	/// Block variant used by the level: 0 for most builders, 1 for createLevelNewBloc1 and 2 for
	/// createLevelNewBloc2.
	/// </summary>
	[System.NonSerialized]
	public static int witchBloc;
	
	[System.NonSerialized]
	public static bool canBonus;
	[System.NonSerialized]
	public static bool canBonusVolant;
	[System.NonSerialized]
	public static bool canPerfect;

	[System.NonSerialized]
	public static gestionLevel gestionLevelComponent;
	GameObject ResultInstance;
	Sons sonComponent;

	public GameObject instanceBounce;
	public GameObject instanceObstacle;

	public GameObject plakLevelBlocked;
	public GameObject instancePopUp;

	public SpriteRenderer fond;
	public Color[] colorFondList;
	public GameObject[] decorFondList;

	public virtual void Awake () {
	
		// Zero means no level has been chosen yet in this run, so it starts at 1 and sets the
		// level range 1–10.
		if(level==0){
			level=1;
            nbrLevelMin = 1;
			nbrLevelMax=10;
		}
	}

	public virtual void Start () {
		gestionLevelComponent=this;
		sonComponent=Sons.sonComponent;
		// Both lists are indexed by the level number itself, so for levels 1–10 they need at least
		// 11 entries.
		fond.color=colorFondList[level];
		Instantiate(decorFondList[level],new Vector3(0,0,0),Quaternion.identity);
		// Levels map to builders out of name order; for example, level 7 uses createLevelNewBloc2
		// and level 9 uses createLevelNewBloc1. Any other level builds nothing, and the static
		// rules keep their earlier values.
		switch (level) {
		case 1 : createLevel1 ();break;
		case 2 : createLevelObstacle1 ();break;
		case 3 : createLevelChaos1 ();break;
		case 4 : createLevelTrou ();break;
		case 5 : createLevelObstacle2 ();break;
		case 6 : createLevelChaos2 ();break;
		case 7 : createLevelNewBloc2 ();break;
		case 8 : createLevelObstacle3 ();break;
		case 9 : createLevelNewBloc1 ();break;
		case 10 : createLevelChaos3 ();break;
		}

		// Runs after the builder so that the first block is requested with witchBloc and the other
		// rules already set.
		GetComponent<Drop>().getNewBloc();
	}
	
	
	/// <summary>
	/// For example, at level 3 this writes "level4unlocked" = 1, which is the same key creaLigne
	/// checks, and shows a pop-up reading "level 4". It uses sonComponent, so it must not run
	/// before Start.
	/// </summary>
	public virtual void unlockNextLevel(){
		PlayerPrefs.SetInt("level"+(level+1)+"unlocked",1);
		ResultInstance = (GameObject)Instantiate(instancePopUp, new Vector3(0f, 0f, 0f), Quaternion.identity);
		ResultInstance.GetComponent<popUpMove>().init("level "+(level+1));
		sonComponent.playLevelUnlocked();

	}

	public virtual void createLevel1(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;

		// The scene must contain an active object named N_socle; otherwise Find returns null and
		// the GetComponent calls throw. Every builder depends on this.
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(2.4f);

		findSocle.GetComponent<socleMove>().frequenceX=0.15f;
		findSocle.GetComponent<socleMove>().frequenceRotZ=0.3f;
		findSocle.GetComponent<socleMove>().amplitudeRotZ=3.5f;
		findSocle.GetComponent<socleMove>().frequenceY=0.3f;
		findSocle.GetComponent<socleMove>().amplitudeY=0.55f;
	

	}
	/// <summary>
	/// Same platform motion as level 1 on a slightly narrower platform (2.2), plus one bounce
	/// object at the origin that sweeps horizontally with amplitude 2.
	/// </summary>
	public virtual void createLevelObstacle1(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(2.2f);
		
		findSocle.GetComponent<socleMove>().frequenceX=0.15f;
		findSocle.GetComponent<socleMove>().frequenceRotZ=0.3f;
		findSocle.GetComponent<socleMove>().amplitudeRotZ=3.5f;
		findSocle.GetComponent<socleMove>().frequenceY=0.3f;
		findSocle.GetComponent<socleMove>().amplitudeY=0.55f;


		ResultInstance =(GameObject)Instantiate(instanceBounce,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<bonusMove>().amplitudePos.x=2;
		ResultInstance.GetComponent<bonusMove>().coefHauteur=0.65f;
		ResultInstance.GetComponent<bonusMove>().dureeVieMin=500;
		ResultInstance.GetComponent<bonusMove>().dureeVieMax=500;
		// The random start phase, from -100 to 100, makes each run's motion begin at a different
		// point.
		ResultInstance.GetComponent<bonusMove>().timing=Random.Range(-100f,100f);
		// With canDestroyed false the bounce object stays for the whole level.
		ResultInstance.GetComponent<bonusBounce>().canDestroyed=false;
	}

	/// <summary>
	/// This builder leaves socleMove unchanged, so the platform keeps that component's existing
	/// values.
	/// </summary>
	public virtual void createLevelObstacle2(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(2.2f);

		// There are two bounce objects at x = -1 and x = 1. Their frequencies differ (75 and 60),
		// so they drift out of step over time.
		ResultInstance =(GameObject)Instantiate(instanceBounce,new Vector3(-1f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<bonusMove>().amplitudePos.x=0.6f;
		ResultInstance.GetComponent<bonusMove>().frequencePos.x=75;
		ResultInstance.GetComponent<bonusMove>().coefHauteur=0.65f;
		ResultInstance.GetComponent<bonusMove>().dureeVieMin=500;
		ResultInstance.GetComponent<bonusMove>().dureeVieMax=500;
		ResultInstance.GetComponent<bonusMove>().timing=Random.Range(-100f,100f);
		ResultInstance.GetComponent<bonusBounce>().canDestroyed=false;
		ResultInstance =(GameObject)Instantiate(instanceBounce,new Vector3(1f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<bonusMove>().amplitudePos.x=0.6f;
		ResultInstance.GetComponent<bonusMove>().frequencePos.x=60;
		ResultInstance.GetComponent<bonusMove>().coefHauteur=0.65f;
		ResultInstance.GetComponent<bonusMove>().dureeVieMin=500;
		ResultInstance.GetComponent<bonusMove>().dureeVieMax=500;
		ResultInstance.GetComponent<bonusMove>().timing=Random.Range(-100f,100f);
		ResultInstance.GetComponent<bonusBounce>().canDestroyed=false;
	}
	

	/// <summary>
	/// A single bounce object at the origin that moves a little on both axes (amplitude 0.2,
	/// frequency 50 each).
	/// </summary>
	public virtual void createLevelObstacle3(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(2.2f);
		ResultInstance =(GameObject)Instantiate(instanceBounce,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<bonusMove>().amplitudePos.x=0.2f;
		ResultInstance.GetComponent<bonusMove>().amplitudePos.y=0.2f;
		ResultInstance.GetComponent<bonusMove>().frequencePos.x=50;
		ResultInstance.GetComponent<bonusMove>().frequencePos.y=50;
		ResultInstance.GetComponent<bonusMove>().coefHauteur=0.65f;
		ResultInstance.GetComponent<bonusMove>().dureeVieMin=500;
		ResultInstance.GetComponent<bonusMove>().dureeVieMax=500;
		ResultInstance.GetComponent<bonusMove>().timing=Random.Range(-100f,100f);
		ResultInstance.GetComponent<bonusBounce>().canDestroyed=false;
	}
	
	
	/// <summary>
	/// Uses block variant 1 and disables bonuses, flying bonuses and perfects.
	/// </summary>
	public virtual void createLevelNewBloc1(){
		witchBloc=1;
		levelGoal=75;
		ligneGoal=1;
		canBonus=false;
		canBonusVolant=false;
		canPerfect=false;

		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(2.2f);

		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		// Two obstacles mirrored about the centre: x = ∓1.2 at height 0.5, with angles -20 and 20.
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(-1.2f,0.5f,0),-20);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(1.2f,0.5f,0),20);

	}

	/// <summary>
	/// Uses block variant 2 with the same flags as createLevelNewBloc1; it only resizes the
	/// platform and adds no obstacles.
	/// </summary>
	public virtual void createLevelNewBloc2(){
		witchBloc=2;
		levelGoal=75;
		ligneGoal=1;
		canBonus=false;
		canBonusVolant=false;
		canPerfect=false;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(2.2f);

	}
	/// <summary>
	/// A narrower platform (2) moving a bit faster and further than in level 1, with two obstacles
	/// at x = ±0.75 and angle 0.
	/// </summary>
	public virtual void createLevelChaos1(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(2f);

		findSocle.GetComponent<socleMove>().frequenceX=0.175f;
		findSocle.GetComponent<socleMove>().frequenceRotZ=0.35f;
		findSocle.GetComponent<socleMove>().amplitudeRotZ=3.75f;
		findSocle.GetComponent<socleMove>().frequenceY=0.35f;
		findSocle.GetComponent<socleMove>().amplitudeY=0.65f;

		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(-0.75f,0.5f,0),0);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(0.75f,0.5f,0),0);
	}
	/// <summary>
	/// The smallest platform (1), with four obstacles in a row at x = -0.75, -0.24, 0.24 and 0.75
	/// whose angles alternate 45 and -45.
	/// </summary>
	public virtual void createLevelChaos10(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(1f);


		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(-0.75f,0.5f,0),45);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(-0.24f,0.5f,0),-45);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(0.24f,0.5f,0),45);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(0.75f,0.5f,0),-45);
	}
	/// <summary>
	/// Platform size 1 with four obstacles in an arch: the outer pair is at height 0.5 and the
	/// inner pair at 0.9. The angles are 35 on the left and -35 on the right.
	/// </summary>
	public virtual void createLevelChaos2(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(1f);


		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(-0.8f,0.5f,0),35);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(-0.24f,0.9f,0),35);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(0.24f,0.9f,0),-35);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(0.8f,0.5f,0),-35);
	}
	
	
	/// <summary>
	/// Platform 1.5 with a strong roll (amplitudeRotZ 10, frequency 0.8). The three obstacles are
	/// one at the top centre at 90 and two at x = ±0.6, both at 20 rather than mirrored.
	/// </summary>
	public virtual void createLevelChaos3(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(1.5f);

		findSocle.GetComponent<socleMove>().frequenceX=0.4f;
		findSocle.GetComponent<socleMove>().frequenceRotZ=0.8f;
		findSocle.GetComponent<socleMove>().amplitudeRotZ=10f;


		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(0,0.75f,0),90);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(-0.6f,0.5f,0),20);
		ResultInstance =(GameObject)Instantiate(instanceObstacle,new Vector3(0f,0f,0f),Quaternion.identity);
		ResultInstance.GetComponent<obstacleMove>().init(new Vector3(0.6f,0.5f,0),20);
	}
	/// <summary>
	/// Platform 1.2 with only the roll retuned, to amplitude 15 and frequency 0.5.
	/// </summary>
	public virtual void createLevelTangue(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(1.2f);

		findSocle.GetComponent<socleMove>().frequenceRotZ=0.5f;
		findSocle.GetComponent<socleMove>().amplitudeRotZ=15f;
	}
	public virtual void createLevelTrou(){
		witchBloc=0;
		levelGoal=75;
		ligneGoal=1;
		canBonus=true;
		canBonusVolant=false;
		canPerfect=true;
		GameObject findSocle=GameObject.Find("N_socle");
		findSocle.GetComponent<setSizeSocle>().setSize(1.2f);
		// setVide runs after setSize, on the platform already resized to 1.2.
		findSocle.GetComponent<setSizeSocle>().setVide();

		findSocle.GetComponent<socleMove>().frequenceX=0.175f;
		findSocle.GetComponent<socleMove>().frequenceRotZ=0.35f;
		findSocle.GetComponent<socleMove>().amplitudeRotZ=3.75f;
		findSocle.GetComponent<socleMove>().frequenceY=0.35f;
		findSocle.GetComponent<socleMove>().amplitudeY=0.65f;
	}
}
