/*
 * Floats a Rigidbody2D around a target that oscillates in angle and position and climbs with
 * Score.dropped and Score.hauteurCaisseLocked. Start places the body at its first goal position;
 * after that, each unpaused physics step advances the clocks, rebuilds goalRot and goalPos, and
 * pushes toward them with a force and a torque. getGoalPos has side effects: it advances the eased
 * height fields and writes the static hauteurRef each time it runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class helicoMoveOld : MonoBehaviour
{
    /// <summary>
    /// Static: holds the transform of the instance whose Start ran most recently.
    /// </summary>
    public static Transform PersoTransform;
    Rigidbody2D PersoRigid;

    float goalRot;
    public float frequenceRot;
    public float amplitudeRot;
    public float frequenceRot2;
    public float amplitudeRot2;

    Vector3 goalPos;
    public Vector3 frequencePos;
    public Vector3 amplitudePos;

    public float coefForceTrans;
    public float coefForceRot;

    Vector3 forceTrans, forceRot;

    float timing, timing2, timing3;

    float decalageHauteur, augmentationHauteur, hauteurLocked;
    float frequenceGeneral;

    public static float hauteurRef;

    // Use this for initialization
    public void Start()
    {
        PersoTransform = transform;
        PersoRigid = GetComponent<Rigidbody2D>();

        timing = Random.Range(-20f, 20f);
        timing2 = Random.Range(-20f, 20f);
        timing3 = Random.Range(-20f, 20f);

        decalageHauteur = 5.21f;
        augmentationHauteur = 0;
        hauteurLocked = decalageHauteur;
        hauteurRef = augmentationHauteur + hauteurLocked;

        frequenceGeneral = 1f;

        // Init pos
        PersoTransform.position = getGoalPos();
        // Init rot
        Vector3 tmp = PersoTransform.eulerAngles;
        tmp.z = getGoalRot();
        PersoTransform.eulerAngles = tmp;
    }

    public void FixedUpdate()
    {
        if (!Score.pause && !Score.gameOver)
        {
            // Time pos & rot
            timing += Time.deltaTime;
            timing2 += Time.deltaTime;

            // UPDATE LES ACCES PAR RAPPOET A LA VITESS ET AU RESULTAT
            frequenceGeneral += (Mathf.Lerp(1f, 1.15f, Score.dropped / 150f) - frequenceGeneral) * Time.deltaTime * 0.5f;

            // Calcul goal
            goalRot = Mathf.Cos(timing * frequenceRot * frequenceGeneral * Mathf.Deg2Rad) * amplitudeRot + Mathf.Cos(timing2 * frequenceRot2 * frequenceGeneral * Mathf.Deg2Rad) * amplitudeRot2;
            goalPos = getGoalPos();

            // Calcul force
            forceTrans = (goalPos - PersoTransform.position) * coefForceTrans;
            forceRot.z = getGoalRot();

            PersoRigid.AddForce(forceTrans * Time.deltaTime);
            PersoRigid.AddTorque(forceRot.z * Time.deltaTime);
        }
    }

    public Vector3 getGoalPos()
    {
        // Exponential easing: hauteurLocked heads for 5.21 plus the locked crate height, and
        // augmentationHauteur heads for dropped/100, capped at 1.
        augmentationHauteur += (Mathf.Lerp(0f, 1f, Score.dropped / 100f) - augmentationHauteur) * Time.deltaTime * 0.5f;
        hauteurLocked += (decalageHauteur + Score.hauteurCaisseLocked - hauteurLocked) * Time.deltaTime * 0.5f;

        hauteurRef = augmentationHauteur + hauteurLocked;

        return new Vector3(
            Mathf.Cos(timing * frequencePos.x * frequenceGeneral * Mathf.Deg2Rad) * amplitudePos.x,
            hauteurRef + Mathf.Cos(timing * frequencePos.y * frequenceGeneral * Mathf.Deg2Rad) * amplitudePos.y,
            0f
            );
    }

    public float getGoalRot()
    {
        // The sine of the angle error gives a restoring torque that is correct across the 0/360
        // wrap: z 10 with goalRot 0 yields -sin(10°)≈-0.17 times coefForceRot.
        return Mathf.Sin((PersoTransform.eulerAngles.z - goalRot) * Mathf.Deg2Rad) * -1 * coefForceRot;
    }
}
