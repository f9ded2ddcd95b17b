/*
 * Recycles a wave along x by checking it at Start and every frame. Once it is left of -30, it
 * jumps to 18 minus the overshoot, so x = -31 becomes 17. This script never moves it left itself.
 */
using UnityEngine;

public class vagueMove : MonoBehaviour
{
    Transform PersoTransform;
    // Use this for initialization
    public void Start()
    {
        PersoTransform = transform;

        updatePosition();
    }

    // Update is called once per frame
    public void Update()
    {
        updatePosition();
    }

    public void updatePosition()
    {
        if (PersoTransform.position.x < -30)
        {
            float x = 18 - (-30 - PersoTransform.position.x);

            PersoTransform.position = new Vector3(x, PersoTransform.position.y, PersoTransform.position.z);
        }
    }
}
