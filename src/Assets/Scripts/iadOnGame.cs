using UnityEngine;

public class iadOnGame : MonoBehaviour
{
    // Use this for initialization
    public void Start()
    {

    }
}
