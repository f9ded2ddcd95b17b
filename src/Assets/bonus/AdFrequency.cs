using UnityEngine;

[System.Serializable]
public class AdFrequency : MonoBehaviour
{
	// number of games between two interstitials
	public int frequency;

	[System.NonSerialized]
	public static AdFrequency Manager;

	void Awake ()
	{
		Manager = this;
	}
}
