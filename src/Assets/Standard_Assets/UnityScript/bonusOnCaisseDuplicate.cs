/*
 * Lets a crate duplicate itself once. Each frame while the game is neither paused nor over, and
 * the crate's caisseMove is unlocked, Update measures the crate's linear and angular speed in the
 * local space of the "N_socle" transform. When both stay below their thresholds for at least 0.1
 * s, it marks the crate used and starts the duplicate coroutine. The coroutine spawns three brief
 * copies stacked above the crate. Each copy counts as a dropped crate and adds one point.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class bonusOnCaisseDuplicate : MonoBehaviour
{
	private float timing;

	private Transform PersoTransform;

	private Transform bateau;

	private Rigidbody2D PersoRigid;

	private bool isWaiting;

	private float waitingTiming;

	private caisseMove caisseMoveComponent;

	[SerializeField]
	public GameObject part;

	private GameObject ResultInstance;

	private Vector3 positionRelative;

	private float rotRelative;

	private Vector3 oldRelativePosition;

	private Vector3 relativeVelocity;

	private Vector3 oldRelativeRotation;

	private Vector3 relativeAngularVelocity;

	private Sons sonComponent;

	[SerializeField]
	public bool isUsed;

	private Score scoreComponent;

	public virtual void Start()
	{
		bateau = GameObject.Find("N_socle").transform;
		PersoTransform = transform;
		PersoRigid = GetComponent<Rigidbody2D>();
		caisseMoveComponent = GetComponent<caisseMove>();
		scoreComponent = Score.ScoreComponent;
	}

	public virtual void Update()
	{
		if (!Score.pause && !Score.gameOver)
		{
			timing += Time.deltaTime;
			if (!caisseMoveComponent.isLocked)
			{
				// Speed comes from the change in local position divided by the frame time. For
				// example, moving 0.01 units in a 0.02 s frame gives 0.5, which is at least 0.2,
				// so the crate counts as moving.
				relativeVelocity = (bateau.InverseTransformPoint(PersoTransform.position) - oldRelativePosition) / Time.deltaTime;
				oldRelativePosition = bateau.InverseTransformPoint(PersoTransform.position);
				// This compares local up vectors rather than angles, so the value is a rate of
				// change of direction, not degrees per second.
				relativeAngularVelocity = (bateau.InverseTransformDirection(PersoTransform.up) - oldRelativeRotation) / Time.deltaTime;
				oldRelativeRotation = bateau.InverseTransformDirection(PersoTransform.up);
				if (relativeVelocity.magnitude >= 0.2f || relativeAngularVelocity.magnitude >= 0.1f)
				{
					isWaiting = false;
				}
				else if (!isWaiting)
				{
					// The first still frame only records when stillness began, and later still
					// frames measure elapsed time from it.
					isWaiting = true;
					waitingTiming = timing;
				}
				else if (!(timing < waitingTiming + 0.1f) && !isUsed)
				{
					// The flag is set before the copies are made, so each clone made by
					// Instantiate copies isUsed as true and cannot trigger another duplication.
					isUsed = true;
					StartCoroutine_Auto(duplicate());
				}
			}
		}
	}

	public virtual IEnumerator duplicate()
	{
		for (int n = 1; n <= 3; n++)
		{
			// With n at 1, 2 and 3, the copies appear 0.3, 0.6 and 0.9 units above the crate.
			ResultInstance = (GameObject)Instantiate(gameObject, PersoTransform.position + new Vector3(0, 0.3f * n, 0), PersoTransform.rotation);
			Vector3 eulerAngles = ResultInstance.transform.eulerAngles;
			eulerAngles.z = -10;
			ResultInstance.transform.eulerAngles = eulerAngles;
			Score.dropped++;
			// The counter is incremented first, so with dropped at 5 and nbrMissed at 1, the copy
			// gets the id 5, then the next copy 6.
			ResultInstance.GetComponent<caisseMove>().caisseId = Score.dropped - Score.nbrMissed;
			ResultInstance.GetComponent<caisseMove>().isSuperPerfect = true;
			ResultInstance.GetComponent<updateAffichageScoreOnGame>().init(1);
			iTween.ScaleFrom(ResultInstance, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.8f, "easeType", "easeOutElastic"));
			iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y + 0.5f, "time", 1.2f, "easeType", "easeOutExpo"));
			Destroy(ResultInstance, 1f);
			scoreComponent.updateScore(1);
			// The 0.2 s pause between copies spreads the three spawns over about 0.4 s.
			yield return new WaitForSeconds(0.2f);
		}
	}

	public void Main()
	{
	}
}
