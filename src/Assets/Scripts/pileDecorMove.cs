/*
 * Sways a decoration around its start position. Each physics step, unless paused or over, it
 * advances its own clock, sets x from a sine and y from a cosine around the start, and sets the z
 * angle from a sine, each with its own frequency and amplitude.
 */
using UnityEngine;
using UnityEngine.UI;

public class pileDecorMove : MonoBehaviour
{
    Transform PersoTransform;

    float posX, posY, rotZ;
    Vector3 posREf;
    public float frequenceX, amplitudeX;
    public float frequenceY, amplitudeY;
    public float frequenceRotZ;
    float frequenceGeneral;
    public float amplitudeRotZ;
    float timing;
    float offsetTransX, offsetTransY, offsetRotZ;

    // Use this for initialization
    public void Start()
    {
        PersoTransform = transform;

        posREf = PersoTransform.position;

        timing = Time.time;

        frequenceGeneral = 1f;

        // Integer Range gives offsets from 0 to 19, so copies start at different phases.
        offsetTransX = Random.Range(0, 20);
        offsetTransY = Random.Range(0, 20);
        offsetRotZ = Random.Range(0, 20);
    }

    public void FixedUpdate()
    {
        if (!Score.pause && !Score.gameOver)
        {
            timing += Time.deltaTime;
            posX = Mathf.Sin((timing + offsetTransX) * frequenceX * frequenceGeneral) * amplitudeX + posREf.x;
            posY = Mathf.Cos((timing + offsetTransY) * frequenceY * frequenceGeneral) * amplitudeY + posREf.y;
            // The angle is absolute and ignores any starting rotation.
            rotZ = Mathf.Sin((timing + offsetRotZ) * frequenceRotZ * frequenceGeneral) * -amplitudeRotZ;

            PersoTransform.position = new Vector3(posX, posY, 0f);
            PersoTransform.eulerAngles = new Vector3(PersoTransform.eulerAngles.x, PersoTransform.eulerAngles.y, rotZ);
        }
    }
}
