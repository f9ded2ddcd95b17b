/*
 * Shows the Perfect and Combo labels and sets this object's sprite from spriteList. The index
 * comes from Score.comboPerfect, or from the argument minus one in initDuplicate.
 */
using UnityEngine;

public class updateAffichageScoreOnGame : MonoBehaviour
{
    public GameObject textCombo, textPerfect;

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

    public void init(int tmp)
    {
        // tmp 2 shows Perfect only, tmp 3 or more also shows Combo, and tmp 1 or less changes
        // nothing.
        if (tmp > 1)
        {
            textPerfect.SetActive(true);
            GetComponent<SpriteRenderer>().sprite = spriteList[Score.comboPerfect];
        }
        if (tmp > 2) textCombo.SetActive(true);
    }

    public void initDuplicate(int tmp)
    {
        // tmp 1 selects the first sprite, so tmp must be at least 1.
        GetComponent<SpriteRenderer>().sprite = spriteList[tmp - 1];
    }
}
