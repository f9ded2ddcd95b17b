/*
 * Drives the no-ads purchase screen. Start hooks the billing callbacks and shows the buy button
 * once a price is known, and BuyPressed shows a waiting animation and starts the purchase. A
 * success stores the flag, turns ads off and reloads the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

[System.Serializable]
public class menuNoAds : MonoBehaviour
{
    Sons sonComponent;
    public GameObject thinkAnim;
    public GameObject bouttonBuy;
    public GameObject bouttonRestore;

    // Use this for initialization
    public void Start()
    {
        sonComponent = Sons.sonComponent;
        // Plain assignment replaces any handler set earlier on these static events.
        Prime31.GoogleIAB.purchaseFailedEvent = purchaseFailedEvent;
        Prime31.GoogleIAB.purchaseSucceededEvent = () => StartCoroutine(NoAdsBought());
        // A stored price of "0" keeps the button hidden and the waiting animation showing.
        if (storePrice.Branovel_NoAdsPrice != "0")
        {
            bouttonBuy.SetActive(true);
            thinkAnim.SetActive(false);
        }

    }

    public void HomePressed()
    {
        SceneManager.LoadScene("game_01");
    }

    public void BuyPressed()
    {
        thinkAnim.SetActive(true);
        Prime31.GoogleIAB.purchaseProduct("YOUR_NOADS_PRODUCT_ID");
    }

    public void RestorePressed()
    {
    }


    public IEnumerator NoAdsBought()
    {
        print("////////NoAdsBought");
        PlayerPrefs.SetInt("noAdsBought", 1);
        Launcher.canShowAds = false;

        thinkAnim.SetActive(false);
        yield return new WaitForSeconds(0.25f);
        SceneManager.LoadScene("game_01");
    }

    public void productListReceivedEvent()
    {
        print("////////productListReceivedEvent");
        bouttonBuy.SetActive(true);
        bouttonRestore.SetActive(true);
        thinkAnim.SetActive(false);


    }

    public void purchaseFailedEvent()
    {
        print("////////purchaseFailedEvent");
        thinkAnim.SetActive(false);
    }

}
