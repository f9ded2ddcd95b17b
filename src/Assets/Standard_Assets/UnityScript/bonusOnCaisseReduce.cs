/*
 * Overrides enlarge to tween the object's x scale to half over 0.4 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class bonusOnCaisseReduce : bonusOnCaisseEnlarge
{
	public override void enlarge()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", transform.localScale.x / 2, "time", 0.4f, "easeType", "easeInOutElastic"));
	}
}
