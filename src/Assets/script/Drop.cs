using UnityEngine;
using System.Collections;

[System.Serializable]
public class Drop : MonoBehaviour
{
	public GameObject[] caisseList;
	public Vector3 positionCaisse;
	public float delaiNouvelleCaisse;
	private GameObject caisse;
	private GameObject ResultInstance;

	// hang a new crate of the level's type under the helicopter
	public virtual void getNewBloc ()
	{
		caisse = Instantiate(caisseList[gestionLevel.witchBloc], helicoMove.PersoTransform.TransformPoint(positionCaisse), helicoMove.PersoTransform.rotation) as GameObject;
		caisse.transform.parent = helicoMove.PersoTransform;
		caisse.GetComponent<Rigidbody2D>().isKinematic = true;
		GetComponent<CreaBonus>().setBonus(caisse);
	}

	// tap on the play area: let the hanging crate go
	public virtual void fire ()
	{
		if(caisse && Score.isPlaying && !Score.pause && !Score.gameOver)
		{
			ResultInstance = caisse;
			caisse = null;
			ResultInstance.transform.parent = null;
			ResultInstance.GetComponent<Rigidbody2D>().isKinematic = false;
			Score.ScoreComponent.drop();
			Score.dropped++;
			Score.caisseNbr++;
			ResultInstance.GetComponent<caisseMove>().caisseId = Score.caisseNbr - Score.nbrMissed;
			ResultInstance.GetComponent<bonusOnCaisseMaster>().dropped();
			StartCoroutine(nextBloc());
		}
	}

	// keep the hanging crate held: resuming from a pause gives every crate back its physics
	void FixedUpdate ()
	{
		if(caisse) caisse.GetComponent<Rigidbody2D>().isKinematic = true;
	}

	public virtual IEnumerator nextBloc ()
	{
		// the delay runs only while the game is not paused
		float attente = 0;
		while(attente < delaiNouvelleCaisse)
		{
			yield return null;
			if(!Score.pause) attente += Time.deltaTime;
		}
		getNewBloc();
	}
}
