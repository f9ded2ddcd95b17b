/*
 * Drives a bonus crate: after Init picks the bonus kind, Update blinks the bonus icon on and off
 * until dropped() is called. A drop during an "on" phase activates the bonus; a drop during an
 * "off" phase removes this component and the sprites. An activated crate of kind 0, 1, 2 or 4
 * applies its effect once Update sees it resting still relative to N_socle for 0.1 s. Kinds 3 and
 * 5 act instead through OnCollisionEnter2D. isUsed makes each effect fire once, except kind 5,
 * which keeps counting hits until it destroys itself.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class bonusOnCaisseMaster : MonoBehaviour
{
	/// <summary>
	/// Time accumulated only while unpaused and not game over; every blink and stillness deadline
	/// is measured against it.
	/// </summary>
	private float timing;

	private Transform PersoTransform;

	private Transform bateau;

	private Rigidbody2D PersoRigid;

	/// <summary>
	/// isWaiting and waitingTiming track the stillness check: when the crate first looks still,
	/// waitingTiming records the moment, and any movement clears isWaiting.
	/// </summary>
	private bool isWaiting;

	private float waitingTiming;

	private GameObject ResultInstance;

	private GameObject ResultInstanceScore;

	private Vector3 positionRelative;

	private float rotRelative;

	private Vector3 oldRelativePosition;

	private Vector3 relativeVelocity;

	private Vector3 oldRelativeRotation;

	private Vector3 relativeAngularVelocity;

	private Sons sonComponent;

	/// <summary>
	/// Lifecycle flags: canBeUsed is set once by a successful drop and stops the blinking; isUsed
	/// marks the effect as consumed.
	/// </summary>
	private bool isUsed;

	private bool canBeUsed;

	/// <summary>
	/// Current blink phase; dropped() activates the bonus only when this is true.
	/// </summary>
	private bool isActive;

	private float timingOnOff;

	/// <summary>
	/// Length of each blink phase, in seconds.
	/// </summary>
	private float dureeOn;

	[SerializeField]
	public SpriteRenderer[] spriteBonus;

	/// <summary>
	/// Bonus kind: 0 enlarge, 1 duplicate, 2 extra life, 3 snap, 4 freeze, 5 hammer.
	/// </summary>
	private int witch;

	[SerializeField]
	public Sprite[] spriteList;

	private bool isInit;

	private Score scoreComponent;

	private BoxCollider2D boxCollider;

	private Transform sprite;

	private Transform spriteOmbre;

	private Transform NPerfect;

	[SerializeField]
	public GameObject affichageViePlus;

	[SerializeField]
	public GameObject affichagePlus;

	[SerializeField]
	public GameObject part;

	[SerializeField]
	public Sprite[] spritePlusList;

	private int valeurPlus;

	[SerializeField]
	public GameObject highLightBonus;

	[SerializeField]
	public GameObject highLightPerfect;

	[SerializeField]
	public GameObject partTrail;

	/// <summary>
	/// Number of crates hit by a kind 5 crate.
	/// </summary>
	private int nbrFired;

	[SerializeField]
	public GameObject partDestroy;

	/// <summary>
	/// Must run before Update or dropped do anything, since both check isInit.
	/// </summary>
	public virtual void Init(int witchTmp)
	{
		bateau = GameObject.Find("N_socle").transform;
		PersoTransform = transform;
		scoreComponent = Score.ScoreComponent;
		sonComponent = Sons.sonComponent;
		witch = witchTmp;
		dureeOn = 0.7f;
		nbrFired = 0;
		spriteBonus[0].sprite = spriteList[witch];
		boxCollider = GetComponent<BoxCollider2D>();
		sprite = PersoTransform.Find("caisse_01").transform;
		spriteOmbre = PersoTransform.Find("caisse_ombre_01").transform;
		NPerfect = PersoTransform.Find("N_perfect").transform;
		if (witch == 1)
		{
			// The float overload returns 1 to 4.9, and the cast truncates it to 1..4, so
			// spritePlusList needs at least five entries.
			valeurPlus = (int)UnityEngine.Random.Range(1, 4.9f);
			spriteBonus[0].sprite = spritePlusList[valeurPlus];
		}
		isInit = true;
	}

	public virtual void Update()
	{
		if (isInit && !Score.pause && !Score.gameOver)
		{
			timing += Time.deltaTime;
			// Each pass pushes timingOnOff past timing, so a long frame toggles the phase once,
			// not repeatedly. Blinking stops once canBeUsed is set.
			while (timing > timingOnOff && !canBeUsed)
			{
				timingOnOff = timing + dureeOn;
				isActive = !isActive;
				if (isActive)
				{
					iTween.ScaleTo(spriteBonus[0].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "easeType", "easeOutBack"));
					spriteBonus[1].enabled = true;
					// Fades the halo (spriteBonus[1]) through updateColor in step with the icon
					// scale.
					iTween.ValueTo(gameObject, iTween.Hash("From", 0, "To", 1, "time", 0.2f, "easeType", "linear", "onupdate", "updateColor"));
				}
				else
				{
					iTween.ScaleTo(spriteBonus[0].gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f, "easeType", "easeInBack"));
					iTween.ValueTo(gameObject, iTween.Hash("From", 1, "To", 0, "time", 0.2f, "easeType", "linear", "onupdate", "updateColor"));
				}
			}
			if (canBeUsed && !isUsed)
			{
				// Velocities are measured in the boat's local frame, so a crate riding a moving
				// boat still counts as still.
				relativeVelocity = (bateau.InverseTransformPoint(PersoTransform.position) - oldRelativePosition) / Time.deltaTime;
				oldRelativePosition = bateau.InverseTransformPoint(PersoTransform.position);
				relativeAngularVelocity = (bateau.InverseTransformDirection(PersoTransform.up) - oldRelativeRotation) / Time.deltaTime;
				oldRelativeRotation = bateau.InverseTransformDirection(PersoTransform.up);
				// The crate counts as still below 0.2 units/s of motion and 0.1/s of change in its
				// up vector. It must stay still for 0.1 s before the effect fires.
				if (relativeVelocity.magnitude >= 0.2f || relativeAngularVelocity.magnitude >= 0.1f)
				{
					isWaiting = false;
				}
				else if (!isWaiting)
				{
					isWaiting = true;
					waitingTiming = timing;
				}
				else if (!(timing < waitingTiming + 0.1f) && !isUsed)
				{
					isUsed = true;
					spriteBonus[0].enabled = false;
					switch (witch)
					{
					case 0:
						enlarge();
						break;
					case 1:
						// Kinds 3 and 5 have no case here, because their effect happens on
						// collision.
						StartCoroutine_Auto(duplicate());
						break;
					case 2:
						viePlus();
						break;
					case 4:
						freeze();
						break;
					}
				}
			}
		}
	}

	public virtual void updateColor(float tmp)
	{
		spriteBonus[1].color = new Color(1f, 1f, 1f, tmp);
	}

	public virtual void OnCollisionEnter2D(Collision2D collision)
	{
		// Collisions are ignored until a successful drop.
		if (canBeUsed)
		{
			partTrail.SetActive(false);
			if (collision.gameObject.tag == "caisse" || collision.gameObject.tag == "caisseLocked")
			{
				if (witch == 3 && !isUsed)
				{
					PersoRigid.velocity = Vector2.zero;
					PersoRigid.angularVelocity = 0f;
					Vector3 targetPosition = Vector3.zero;
					Vector3 eulerAngles = PersoTransform.eulerAngles;
					eulerAngles.z = collision.transform.eulerAngles.z;
					PersoTransform.eulerAngles = eulerAngles;
					// Snaps onto the other crate's top or bottom face, 0.24 units from its origin
					// along its local up axis. The bottom face is chosen when that crate is upside
					// down.
					targetPosition = ((!(collision.transform.up.y < 0f)) ? collision.transform.TransformPoint(new Vector3(0f, 0.24f, 0f)) : collision.transform.TransformPoint(new Vector3(0f, -0.24f, 0f)));
					iTween.MoveTo(PersoTransform.gameObject, iTween.Hash("x", targetPosition.x, "y", targetPosition.y, "time", 0.1f, "easeType", "linear"));
					ResultInstance = (GameObject)Instantiate(part, PersoTransform.position, Quaternion.identity);
					Destroy(ResultInstance, 0.2f);
					spriteBonus[0].enabled = false;
					isUsed = true;
				}
				if (witch == 5 && !isUsed)
				{
					nbrFired++;
					sonComponent.PlayMarteau();
					// A new score popup is made on the first hit or after the previous one expired
					// at 1 s. Otherwise the existing one is updated with the new count.
					if (nbrFired == 1 || ResultInstanceScore == null)
					{
						ResultInstanceScore = (GameObject)Instantiate(affichagePlus, PersoTransform.position + new Vector3(1.2f, 0.3f, 0f), Quaternion.identity);
						Destroy(ResultInstanceScore, 1f);
					}
					if (nbrFired < 5)
					{
						ResultInstanceScore.GetComponent<updateAffichageScoreOnGame>().initDuplicate(nbrFired);
						iTween.ScaleFrom(ResultInstanceScore, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.8f, "easeType", "easeOutElastic"));
						ResultInstance = (GameObject)Instantiate(partDestroy, collision.transform.position, Quaternion.identity);
						Destroy(ResultInstance, 0.3f);
						scoreComponent.updateScore(1);
						Destroy(collision.gameObject);
						// Spins the hammer back. For example, at z = 10°, sin is positive, so the
						// torque is -100.
						PersoRigid.AddTorque(-100f * Mathf.Sign(Mathf.Sin(PersoTransform.eulerAngles.z * Mathf.Deg2Rad)));
					}
					else
					{
						// The fifth hit removes the hammer itself, and no point is added.
						ResultInstance = (GameObject)Instantiate(affichagePlus, PersoTransform.position, Quaternion.identity);
						iTween.ScaleFrom(ResultInstance, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.2f, "easeType", "easeOutElastic"));
						iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y + 0.2f, "time", 0.6f, "easeType", "easeOutExpo"));
						Destroy(ResultInstance, 0.5f);
						ResultInstance = (GameObject)Instantiate(partDestroy, PersoTransform.position, Quaternion.identity);
						Destroy(ResultInstance, 0.3f);
						Destroy(gameObject);
					}
				}
			}
			// A kind 5 crate that reaches the socle still unused scores one point and disappears.
			if (!(collision.gameObject.tag == "socle") || witch != 5 || isUsed)
			{
				return;
			}
			ResultInstance = (GameObject)Instantiate(affichagePlus, PersoTransform.position, Quaternion.identity);
			iTween.ScaleFrom(ResultInstance, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.2f, "easeType", "easeOutElastic"));
			iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y + 0.2f, "time", 0.6f, "easeType", "easeOutExpo"));
			Destroy(ResultInstance, 0.5f);
			ResultInstance = (GameObject)Instantiate(partDestroy, PersoTransform.position, Quaternion.identity);
			Destroy(ResultInstance, 0.3f);
			scoreComponent.updateScore(1);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Does nothing when called before Init or when called again after a successful activation.
	/// </summary>
	public virtual void dropped()
	{
		if (!isInit || canBeUsed)
		{
			return;
		}
		if (isActive)
		{
			PersoRigid = GetComponent<Rigidbody2D>();
			canBeUsed = true;
			highLightBonus.SetActive(true);
			if (witch == 5)
			{
				partTrail.SetActive(true);
			}
			if (Score.isMulti)
			{
				spriteBonus[1].enabled = false;
			}
			ResultInstance = (GameObject)Instantiate(part, PersoTransform.position, Quaternion.identity);
			Destroy(ResultInstance, 0.2f);
			sonComponent.PlayBonusActive();
		}
		else
		{
			spriteBonus[0].enabled = false;
			spriteBonus[1].enabled = false;
			// Removes only this component; the crate GameObject stays.
			Destroy(this);
		}
	}

	public virtual void freeze()
	{
		GetComponent<caisseMove>().lockIt();
		highLightBonus.SetActive(false);
		// Deactivating and reactivating the highlight sends it through a disable and enable cycle
		// even though it was already active.
		highLightBonus.SetActive(true);
		if (!Score.isMulti)
		{
			spriteBonus[1].enabled = true;
		}
		spriteBonus[0].enabled = true;
		sonComponent.PlayBonus();
	}

	public virtual void enlarge()
	{
		// Widens the crate from 1x to 3x over 0.2 s through enlargeUpdate.
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 3, "time", 0.2f, "easeType", "easeOutBack", "onupdate", "enlargeUpdate", "onupdatetarget", gameObject));
	}

	public virtual void enlargeUpdate(float tmp)
	{
		Vector2 size = boxCollider.size;
		// 0.71 is the collider width at scale 1, so at tmp = 3 the width becomes 2.13.
		size.x = 0.71f * tmp;
		boxCollider.size = size;
		Vector3 spriteScale = sprite.localScale;
		spriteScale.x = tmp;
		sprite.localScale = spriteScale;
		Vector3 ombreScale = spriteOmbre.localScale;
		ombreScale.x = tmp;
		spriteOmbre.localScale = ombreScale;
		Vector3 perfectScale = NPerfect.transform.localScale;
		perfectScale.x = tmp;
		NPerfect.transform.localScale = perfectScale;
	}

	public virtual void viePlus()
	{
		// Shows the life popup at x = 0, at the crate's height.
		ResultInstance = (GameObject)Instantiate(affichageViePlus, new Vector3(0, PersoTransform.position.y, 0f), Quaternion.identity);
		iTween.ScaleFrom(ResultInstance, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.4f, "easeType", "easeOutElastic"));
		iTween.MoveTo(ResultInstance, iTween.Hash("y", ResultInstance.transform.position.y + 1.5f, "time", 0.6f, "easeType", "easeOutExpo"));
		Destroy(ResultInstance, 2f);
		scoreComponent.addLife();
	}

	public virtual IEnumerator duplicate()
	{
		spriteBonus[0].enabled = false;
		spriteBonus[1].enabled = false;
		float hauteurCaisse = GetComponent<caisseMove>().hauteurCaisse;
		float hauteurCaisseRelative = default(float);
		for (int n = 1; n <= valeurPlus; n++)
		{
			yield return new WaitForSeconds(0.2f);
			// Each copy is stacked one crate height plus a 0.06 gap above the last. For example,
			// with hauteurCaisse 0.5, copy 2 sits 1.12 above the original.
			hauteurCaisseRelative = (hauteurCaisse + 0.06f) * n;
			ResultInstance = (GameObject)Instantiate(gameObject, PersoTransform.position + new Vector3(0, hauteurCaisseRelative, 0), PersoTransform.rotation);
			Vector3 eulerAngles = ResultInstance.transform.eulerAngles;
			// The integer Range(-10, 10) gives -10..9, so the tilt is -10° or +10°; a result of 0
			// gives +10° because Mathf.Sign(0) is 1.
			eulerAngles.z = 10f * Mathf.Sign(UnityEngine.Random.Range(-10, 10));
			ResultInstance.transform.eulerAngles = eulerAngles;
			Score.dropped++;
			Score.caisseNbr++;
			// The copy gets the next id after its counters are incremented, net of missed crates.
			ResultInstance.GetComponent<caisseMove>().caisseId = Score.caisseNbr - Score.nbrMissed;
			ResultInstance.GetComponent<caisseMove>().isSuperPerfect = true;
			ResultInstanceScore = (GameObject)Instantiate(affichagePlus, PersoTransform.position + new Vector3(1.2f, hauteurCaisseRelative, 0f), Quaternion.identity);
			ResultInstanceScore.GetComponent<updateAffichageScoreOnGame>().initDuplicate(n);
			iTween.ScaleFrom(ResultInstanceScore, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.8f, "easeType", "easeOutElastic"));
			Destroy(ResultInstanceScore, 0.18f);
			scoreComponent.updateScore(1);
			sonComponent.playDuplicate();
		}
		if (!Score.isMulti)
		{
			spriteBonus[1].enabled = true;
		}
	}

	public void Main()
	{
	}
}
