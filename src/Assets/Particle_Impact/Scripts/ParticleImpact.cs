using UnityEngine;

/// <summary>
/// This component is empty, so its Start and Update do nothing.
/// </summary>
[System.Serializable]
public class ParticleImpact : MonoBehaviour 
{
	// Use this for initialization
	public void Start () 
	{
	
	}
	
	// Update is called once per frame
	public void Update () 
	{
	
	}
}
