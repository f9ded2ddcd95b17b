/*
 * Makes a crate's bonus sprite blink and lets the crate double its width once. While the game is
 * neither paused nor over, the "affichageBonus" sprite toggles every 0.5 s. After the crate has
 * collided with anything not tagged "bonus", the same stillness check used for duplication runs
 * against "N_socle". Once the crate has stayed still for 0.1 s, enlarge runs a single time.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class bonusOnCaisseEnlarge : MonoBehaviour
{
	private float timing;

	private Transform PersoTransform;

	private Transform bateau;

	private Rigidbody2D PersoRigid;

	private bool isWaiting;

	private float waitingTiming;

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

	private bool canBeUsed;

	private bool isActive;

	private float timingOnOff;

	private float dureeOn;

	private SpriteRenderer spriteBonus;

	public virtual void Start()
	{
		bateau = GameObject.Find("N_socle").transform;
		PersoTransform = transform;
		PersoRigid = GetComponent<Rigidbody2D>();
		dureeOn = 0.5f;
		spriteBonus = PersoTransform.Find("affichageBonus").GetComponent<SpriteRenderer>();
	}

	public virtual void Update()
	{
		if (!Score.pause && !Score.gameOver)
		{
			timing += Time.deltaTime;
			// timingOnOff starts at zero, so the first frame turns the sprite on. With dureeOn at
			// 0.5 the sprite is on for 0.5 s and off for 0.5 s.
			if (Time.time > timingOnOff)
			{
				timingOnOff = Time.time + dureeOn;
				isActive = !isActive;
				spriteBonus.enabled = isActive;
			}
			// canBeUsed is never cleared, so a single qualifying collision enables the check for
			// the rest of the crate's life.
			if (canBeUsed)
			{
				relativeVelocity = (bateau.InverseTransformPoint(PersoTransform.position) - oldRelativePosition) / Time.deltaTime;
				oldRelativePosition = bateau.InverseTransformPoint(PersoTransform.position);
				relativeAngularVelocity = (bateau.InverseTransformDirection(PersoTransform.up) - oldRelativeRotation) / Time.deltaTime;
				oldRelativeRotation = bateau.InverseTransformDirection(PersoTransform.up);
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
					enlarge();
				}
			}
		}
	}

	public virtual void enlarge()
	{
		// Only x is scaled, taken from the scale at call time. A localScale.x of 1 grows to 2 over
		// 0.4 s, while y is left unchanged.
		iTween.ScaleTo(gameObject, iTween.Hash("x", PersoTransform.localScale.x * 2, "time", 0.4f, "easeType", "easeInOutElastic"));
	}

	public virtual void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag != "bonus")
		{
			canBeUsed = true;
		}
	}

	public void Main()
	{
	}
}
