/*
 * Freezes and restores a Rigidbody2D. pause(true) records its linear and angular velocity and
 * makes it kinematic; pause(false) makes it dynamic again and puts the recorded velocities back.
 */
using UnityEngine;

public class pauseRigid : MonoBehaviour
{
    public Vector3 savedVelocity;
    public float savedAngularVelocity;

    // Use this for initialization
    public void Start()
    {

    }

    public void pause(bool value)
    {
        if (value)
        {
            savedVelocity = GetComponent<Rigidbody2D>().velocity;
            savedAngularVelocity = GetComponent<Rigidbody2D>().angularVelocity;
            GetComponent<Rigidbody2D>().isKinematic = true;
        }

        if (!value)
        {
            // The body is made dynamic before the velocities are restored. Without a prior
            // pause(true), the stored field values are applied.
            GetComponent<Rigidbody2D>().isKinematic = false;
            GetComponent<Rigidbody2D>().velocity = savedVelocity;
            GetComponent<Rigidbody2D>().angularVelocity = savedAngularVelocity;
        }
    }
}
