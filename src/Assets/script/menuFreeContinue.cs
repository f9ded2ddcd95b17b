/*
 * Runs a one-shot roulette after a game over that decides whether the player earns a free
 * continue, then grants it through a rewarded video or closes. Start wires the ad listener, lays
 * out and randomly skins the cells, and fixes the outcome and target cell in advance. launchTurn
 * then tweens the strip toward that cell, and turnCompleted acts on the result. Every exit path
 * calls into Score and destroys this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class menuFreeContinue : MonoBehaviour {

    public GameObject menuGameOver;
    Score scoreComponent;
    bool isWin;
    Sons sonComponent;
    float goalRot;

    float timingRotate;
    public GameObject N_roulette;
    public GameObject N_roulette2;
    public GameObject N_rouletteAnim;
    public GameObject N_rouletteGeneral;

    public GameObject boutonNo;
    public GameObject boutonSkip;
    public GameObject boutonWatch;
    public Animator animationWin;


    int ratioWin;
    int lastTimeWin;
    public Text textDebug;
    public GameObject caseRouletteInstance;
    GameObject ResultInstance;
    public GameObject[] listCase;

    public Sprite imageWin;
    public Sprite imageLoose;

    GameObject wichCase;

    /// <summary>
    /// Set when the video reports completion before it hides; the later hide event then grants the
    /// reward.
    /// </summary>
    bool isWaitForClose;
    bool turnIsCompleted;
    /// <summary>
    /// Set when the video hides before completion is reported. Together with isWaitForClose, this
    /// lets the two events arrive in either order.
    /// </summary>
    public bool adHidden;

    int caseNumber;
    musicBackground musicComponent;
    public GameObject fond;

    // Use this for initialization
    public void Start() {
        Heyzap.HZIncentivizedAd.SetDisplayListener((adState, adTag) =>
        {
            Debug.Log("HZ : " + adState);
            if (adState == "incentivized_result_complete")
            {
                if (adHidden)
                {
                    StartCoroutine(videoRewarded());
                }
                else
                { isWaitForClose = true; }
            }
            if (adState == "incentivized_result_incomplete" || adState == "failed")
            {
                musicComponent.PlayMusicGameOver();
                scoreComponent.dismissFreeContinue();
                Destroy(gameObject);
            }
            if (adState == "hide")
            {
                if (isWaitForClose == true)
                {
                    StartCoroutine(videoRewarded());
                }
                else
                { adHidden = true; }

            }
        });
        isWaitForClose = false;
        sonComponent = Sons.sonComponent;
        scoreComponent = Score.ScoreComponent;
        musicComponent = musicBackground.musicComponent;
        lastTimeWin = PlayerPrefs.GetInt("lastTimeWin");
        caseNumber = N_roulette.transform.childCount;

        // Keeps the world position while parented to the camera, so zeroing the local y centres
        // the wheel vertically on the camera before it moves back under this object.
        N_rouletteGeneral.transform.parent = Camera.main.transform;
        float yPos = 0;
        Vector3 pos = N_rouletteGeneral.transform.localPosition;
        pos.y = yPos;
        N_rouletteGeneral.transform.localPosition = pos;

        // A camera size of 5 gives a scale of 1.
        N_rouletteGeneral.transform.localScale = (Camera.main.orthographicSize / 10) * 2 * new Vector3(1, 1, 1);
        N_rouletteGeneral.transform.parent = transform;

        N_rouletteGeneral.SetActive(true);



        Transform tr = null;
        // Places five cells at x = -1.56 to -7.8, each with a 30% chance of the win image;
        // N_roulette2 needs at least five children.
        for (int i = 0; i < 5; i++)
        {

            tr = N_roulette2.transform.GetChild(i);

            tr.localPosition = new Vector3(-1.56f * (i + 1), 0, 0);
            tr.localScale = new Vector3(1, 1, 1);
            if (Random.Range(0, 100) < 30)
            {
                tr.gameObject.GetComponent<SpriteRenderer>().sprite = imageWin;

            }
        }
        for (int i = 0; i < caseNumber; i++)
        {
            tr = N_roulette.transform.GetChild(i);
            tr.localPosition = new Vector3(1.56f * i, 0, 0);
            tr.localScale = new Vector3(1, 1, 1);
            if ((Random.Range(0, 100) < 30) || i == 0)
            {
                tr.gameObject.GetComponent<SpriteRenderer>().sprite = imageWin;

            }
            listCase[i] = tr.gameObject;
        }
        // Both bounds are ints, so the upper bound is exclusive: with 30 cells the target is index
        // 15 to 24. caseNumber must be at least 15.
        wichCase = listCase[Mathf.FloorToInt(Random.Range(caseNumber - 15, caseNumber - 5))];
        
        // With no ad available there is no win, because Random.Range(0.5f, 100) is never below 0.
        if (Heyzap.HZIncentivizedAd.IsAvailable() == false)
        {
            ratioWin = 0;
        }
        else
        { ratioWin = 75; }


        if (Random.Range(0.5f, 100) < ratioWin)
        {
            isWin = true;
            // Overwrites the target's random skin so the cell the strip stops on matches the
            // chosen outcome.
            wichCase.GetComponent<SpriteRenderer>().sprite = imageWin;
            PlayerPrefs.SetInt("lastTimeWin", Score.nbrPartie);
        }
        else
        {
            isWin = false;
            wichCase.GetComponent<SpriteRenderer>().sprite = imageLoose;
            
        }
        launchTurn();
    }

    public void launchTurn()
    {
        timingRotate = Random.Range(2.5f, 3.5f);
        float randomOffset = Random.Range(0f, -0.3f);
        // The first tween overshoots the target by up to 0.3. The second starts when the first
        // ends and settles exactly, taking longer for larger offsets: -0.15 gives Lerp(0.1, 0.3,
        // 0.5) = 0.2 s.
        iTween.MoveTo(N_rouletteAnim, iTween.Hash("x", -wichCase.transform.localPosition.x + randomOffset, "time", timingRotate, "easeType", "easeOutCirc", "oncomplete", "turnCompleted", "oncompletetarget", gameObject, "islocal", true, "delay", 0.5f));
        iTween.MoveTo(N_rouletteAnim, iTween.Hash("x", -wichCase.transform.localPosition.x, "time", Mathf.Lerp(0.1f, 0.3f, Mathf.Abs(randomOffset) / 0.3f), "easeType", "easeOutBack", "oncomplete", "turnCompleted", "oncompletetarget", gameObject, "islocal", true, "delay", timingRotate + 0.5f));

    }

    public IEnumerator turnCompleted()
    {
        // both tweens of the spin call it: the first one acts
        if (turnIsCompleted) yield break;
        turnIsCompleted = true;
        if (isWin == true)
        {

            iTween.ScaleTo(wichCase, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.1f, "easeType", "linear", "islocal", true, "looptype", "pingPong"));
            // Without ads, the continue is granted after one second with no video.
            if (Launcher.canShowAds == true)
            {
                boutonNo.SetActive(true);
                boutonWatch.SetActive(true);
                boutonSkip.SetActive(false);

            }

            else
            {
                boutonSkip.SetActive(false);
                yield return new WaitForSeconds(1);
                StartCoroutine(videoRewarded());
            }
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            scoreComponent.dismissFreeContinue();
            Destroy(gameObject);
        }
    }

    public void NoPressed()
    {
        sonComponent.playPlay();
        scoreComponent.dismissFreeContinue();
        Destroy(gameObject);
    }

    public void SkipPressed()
    {
        sonComponent.playPlay();
        scoreComponent.dismissFreeContinue();
        Destroy(gameObject);
    }

    /// <summary>
    /// The result of the ad arrives through the listener registered in Start.
    /// </summary>
    public void WatchPressed()
    {
        musicComponent.PauseMusic();
        sonComponent.playPlay();
        N_rouletteGeneral.SetActive(false);

        Heyzap.HZIncentivizedAd.Show();
        boutonWatch.SetActive(false);
        boutonNo.SetActive(false);

    }

    public IEnumerator videoRewarded()
    {
        fond.SetActive(false);
        sonComponent.playFreeContinue();
        yield return new WaitForSeconds(0.4f);
        musicComponent.PlayMusicGame();
        // Runs on the Score component, so it keeps going after this object is destroyed.
        scoreComponent.StartCoroutine(scoreComponent.useFreeContinue());
        Destroy(gameObject);
    }

}
