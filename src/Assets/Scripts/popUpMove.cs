/*
 * init sets the popup's text and starts the popUp_01 animation, and detroyIt destroys the whole
 * popup object.
 */
using UnityEngine;
using UnityEngine.UI;

public class popUpMove : MonoBehaviour
{
    public Text textObject;

    public Animator animatorComponent;

    public void init(string text)
    {
        textObject.text = text;
        animatorComponent.Play("popUp_01");
    }

    public void detroyIt()
    {
        Destroy(gameObject);
    }
}
