/*
 * Keeps an obstacle riding on the N_socle object. init places it in that object's local space and
 * records its local offset and relative angle, then FixedUpdate moves the kinematic body to match
 * each physics step unless paused or over. init must run first, and it records in Score the
 * locally highest obstacle so far.
 */
using UnityEngine;

public class obstacleMove : MonoBehaviour
{
    Transform PersoTransform;
    Transform bateau;
    public Rigidbody2D PersoRigid;

    Vector3 positionRelative;
    float rotRelative;

    public void init(Vector3 position, float rotation)
    {
        PersoTransform = transform;
        PersoRigid = GetComponent<Rigidbody2D>();

        bateau = GameObject.Find("N_socle").transform;

        // Parenting briefly converts the given local pose into world space.
        PersoTransform.parent = bateau;
        PersoTransform.localPosition = position;
        PersoTransform.localEulerAngles = new Vector3(PersoTransform.localEulerAngles.x, PersoTransform.localEulerAngles.y, rotation);

        PersoTransform.parent = null;

        positionRelative = bateau.InverseTransformPoint(PersoTransform.position);
        rotRelative = PersoTransform.eulerAngles.z - bateau.eulerAngles.z;

        PersoRigid.isKinematic = true;


        if (positionRelative.y > Score.hauteurCaisseLocked)
        {
            Score.hauteurCaisseLocked = positionRelative.y;
            Score.caisseLocked = PersoTransform;
        }
    }


    public void FixedUpdate()
    {
        if (!Score.pause && !Score.gameOver)
        {
            PersoRigid.MovePosition(
                        bateau.TransformPoint(positionRelative)
                        );

            PersoRigid.MoveRotation(
                        bateau.eulerAngles.z + rotRelative
                        );
        }
    }
}
