/*
 * Drifts this object right at 0.1 units per second while neither Score.pause nor Score.gameOver is
 * set, and wraps it back to x = -7.5 once it passes 7.5.
 */
using UnityEngine;

public class nuageMove : MonoBehaviour
{
    Transform PersoTransform;

    // Use this for initialization
    public void Start()
    {
        PersoTransform = transform;
    }

    // Update is called once per frame
    public void Update()
    {
        if (!Score.pause && !Score.gameOver)
        {
            PersoTransform.position = new Vector3(
                    PersoTransform.position.x + 0.1f * Time.deltaTime,
                    PersoTransform.position.y,
                    PersoTransform.position.z);

            // Any overshoot past 7.5 is dropped, not carried over.
            if (PersoTransform.position.x > 7.5f) PersoTransform.position = new Vector3(
                        -7.5f,
                        PersoTransform.position.y,
                        PersoTransform.position.z);
        }
    }
}
