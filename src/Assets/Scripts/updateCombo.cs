/*
 * Shows the combo label and sets this object's sprite to spriteList[Score.comboPerfect], which
 * must be a valid index.
 */
using UnityEngine;

public class updateCombo : MonoBehaviour
{
    public GameObject textCombo;

    public Sprite[] spriteList;

    // Use this for initialization
    public void Start()
    {

    }

    public void initCombo()
    {
        textCombo.SetActive(true);
        GetComponent<SpriteRenderer>().sprite = spriteList[Score.comboPerfect];
    }
}
