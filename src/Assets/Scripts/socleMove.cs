/*
 * Moves a Rigidbody2D platform along a sine in x, a cosine in y around its starting height, and a
 * sine in rotation, using the shared clock timing. When paused or game over it zeroes the
 * velocities instead. animateVague reads valeurCosY, which FixedUpdate stores, to slide the
 * N_vague wave transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class socleMove : MonoBehaviour
{
    Transform PersoTransform;
    Rigidbody2D PersoRigid;

    float posX, posY, rotZ;
    float posYREf;
    public float frequenceX, amplitudeX;
    public float frequenceY, amplitudeY;
    public float frequenceRotZ;
    public float frequenceGeneral;
    public float amplitudeRotZ;
    float timing;
    public Transform N_vague;
    float offsetTransX;
    public Transform[] vagueObj;

    float valeurCosY;

    // Use this for initialization
    public void Start()
    {
        PersoTransform = transform;
        PersoRigid = GetComponent<Rigidbody2D>();

        posYREf = PersoTransform.position.y;

        timing = Random.Range(-10f, 10f);

        // The int overload of Random.Range returns whole numbers from 0 to 19.
        offsetTransX = Random.Range(0, 20);
    }

    public void FixedUpdate()
    {
        if (!Score.pause && !Score.gameOver)
        {
            timing += Time.deltaTime;
            // The arguments are in radians; x swings around world x 0, not the starting x.
            posX = Mathf.Sin((timing + offsetTransX) * frequenceX) * amplitudeX;
            valeurCosY = timing * frequenceY * frequenceGeneral;
            posY = Mathf.Cos(valeurCosY) * amplitudeY + posYREf;
            rotZ = Mathf.Sin(timing * frequenceRotZ) * -amplitudeRotZ;

            // MovePosition and MoveRotation (degrees) move the body toward the computed pose in
            // each step.
            PersoRigid.MovePosition(new Vector3(posX, posY, 0f));
            PersoRigid.MoveRotation(rotZ);
        }
        else
        {
            PersoRigid.velocity = Vector2.zero;
            PersoRigid.angularVelocity = 0f;
        }
    }

    public void animateVague()
    {
        // This works out to platform x + 12 − 12·valeurCosY/π: a valeurCosY of π places the wave
        // at the platform's x, and each further π moves it 12 units left.
        N_vague.position = new Vector3(PersoTransform.position.x + 2f * 6f + Mathf.Rad2Deg * valeurCosY / 180f * -2f * 6f, N_vague.position.y, N_vague.position.z);
    }
}
