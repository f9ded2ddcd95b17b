using UnityEngine;

public class ombreMove : MonoBehaviour
{
    Transform PersoTransform;
    public Transform ombreTransform;

    float decalage;

    // Use this for initialization
    public void Start()
    {
        PersoTransform = transform;
        decalage = 0.06f;

        ombreTransform.position = PersoTransform.position + new Vector3(decalage, -decalage);
    }

    // Update is called once per frame
    public void Update()
    {
        ombreTransform.position = PersoTransform.position + new Vector3(decalage, -decalage);
    }
}
