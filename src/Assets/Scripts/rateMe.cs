using UnityEngine;

public class rateMe : MonoBehaviour
{
    // Use this for initialization
    public void Start()
    {
        

    }
}
