/*
 * Runs a one-shot bonus line: init shows the sprite for the bonus value, and the first qualifying
 * crate that stays in its trigger grants the reward and starts the animation. startBonus picks the
 * reward by valeurBonus and launches anim, which flashes, lifts and dims the line, then removes
 * its collider and this component so it cannot fire again. iTween drives the alpha by calling
 * animateColor by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ligneBonusMove : MonoBehaviour
{
    int valeurBonus;
    Score scoreComponent;
    GameObject ResultInstance;
    public GameObject etoile;
    public GameObject affichageScore;
    Transform PersoTransform;
    /// <summary>
    /// Set on the first trigger so that the reward is granted once.
    /// </summary>
    bool isUsed = false;

    GameObject SpriteValeurBonus;
    SpriteRenderer SpriteValeurBonusSprite;

    SpriteRenderer ligneSprite;
    public Sprite[] spriteList;

    SpriteRenderer unite, dec, plus;

    Sons sonComponent;

    gestionLevel gestionLevelComponent;

    public void init(int valeurBonusTmp)
    {
        valeurBonus = valeurBonusTmp;
        scoreComponent = Score.ScoreComponent;

        sonComponent = Sons.sonComponent;

        gestionLevelComponent = gestionLevel.gestionLevelComponent;

        PersoTransform = transform;
        SpriteValeurBonus = PersoTransform.Find("affichageValeurBonus").gameObject;
        SpriteValeurBonusSprite = SpriteValeurBonus.GetComponent<SpriteRenderer>();

        // valeurBonus must be a valid spriteList index.
        SpriteValeurBonusSprite.sprite = spriteList[valeurBonus];

        ligneSprite = GetComponent<SpriteRenderer>();
    }

    public void OnTriggerStay2D(Collider2D collider)
    {
        // The tag test runs first, so GetComponent is called only for colliders not tagged bonus;
        // the crate must also have bonusChecked set.
        if (collider.gameObject.tag != "bonus" && !isUsed && collider.GetComponent<caisseMove>().bonusChecked)
        {
            isUsed = true;
            startBonus(collider.transform);
        }
    }

    public void startBonus(Transform caisseTransform)
    {
        StartCoroutine(sonComponent.PlayLigne());
        // 0 adds a life, 1 adds 5 points, 2 adds 10 points and 3 unlocks the next level; any other
        // value grants nothing but still animates.
        switch (valeurBonus)
        {
            case 0:
                scoreComponent.addLife();
                break;
            case 1:
                scoreComponent.updateScore(5);
                break;
            case 2:
                scoreComponent.updateScore(10);
                break;
            case 3:
                gestionLevelComponent.unlockNextLevel();
                break;
        }

        StartCoroutine(anim(caisseTransform));
    }

    public IEnumerator anim(Transform caisseTransform)
    {
        for (int i = 0; i < 1; i++)
        {
            // Particule ETOILE
            Vector3 pos = PersoTransform.position + new Vector3(1.68f, 0.18f, 0f);
            ResultInstance = (GameObject)Instantiate(etoile, pos, Quaternion.identity);
            Destroy(ResultInstance, 0.2f);


            ligneSprite.color = new Color(1f, 1f, 1f, 0.75f);

            // Grows the value sprite to full scale with an elastic overshoot over 0.4 s.
            iTween.ScaleTo(SpriteValeurBonus, iTween.Hash("x", 1, "y", 1, "time", 0.4f, "easeType", "easeOutElastic"));

            // Ping-pongs the alpha between 0.05 and 1 every 0.2 s; iTween calls animateColor by
            // name on each update, so renaming that method breaks the flashing.
            iTween.ValueTo(gameObject, iTween.Hash(
        "From", 0.05f,
        "To", 1f,
        "time", 0.2f,
        "easeType", "easeInOutCirc",
        "onupdate", "animateColor",
        "onupdatetarget", gameObject,
        "looptype", "pingPong"
        ));


            // Starts 2 s later and lifts the line by creaLigne.distanceLigne over 1 s, ending as
            // the coroutine finishes.
            iTween.MoveTo(gameObject, iTween.Hash(
                "y", PersoTransform.position.y + creaLigne.distanceLigne,
                "time", 1f,
                "easeType", "easeInOutCirc",
                "delay", 2f
                ));

            yield return new WaitForSeconds(2f);
            SpriteValeurBonus.SetActive(false);
            yield return new WaitForSeconds(1f);
            ligneSprite.color = new Color(1f, 1f, 1f, 0.1f);

            // Removing the collider and this component stops later triggers and ends the bonus.
            Destroy(GetComponent<BoxCollider2D>());
            Destroy(this);
        }
    }

    public void animateColor(float tmp)
    {
        // Sets the same alpha on the line and the value sprite so that they flash together.
        ligneSprite.color = new Color(1f, 1f, 1f, tmp);
        SpriteValeurBonusSprite.color = new Color(1f, 1f, 1f, tmp);
    }

    /// <summary>
    /// Waits 3 s, dims the line and destroys the value sprite object along with this component.
    /// </summary>
    public IEnumerator finish()
    {
        yield return new WaitForSeconds(3f);
        ligneSprite.color = new Color(1f, 1f, 1f, 0.1f);
        Destroy(SpriteValeurBonus);
        Destroy(this);
    }
}
