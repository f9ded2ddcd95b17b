/*
 * Holds a colour list, a background renderer and an index; Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class tmp : MonoBehaviour
{
    public Color[] colorList;

    public SpriteRenderer fond;

    public int i;
    // Use this for initialization
    public void Start()
    {

    }
}
