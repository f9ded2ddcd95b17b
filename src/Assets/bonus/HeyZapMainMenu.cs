/*
 * Sets up Heyzap ads when Launcher.canShowAds is set. A listener fetches a new rewarded ad after
 * each listed ad state, and an interstitial shows once the saved game count reaches the last shown
 * count plus the configured frequency.
 */
using UnityEngine;
using Heyzap;

[System.Serializable]
public class HeyZapMainMenu : MonoBehaviour {

   	 int lastTimeShowAd;
	 int nbrPartie;
	public void Start () {
		
	if(Launcher.canShowAds==true){	
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag){
			if (adState == "incentivized_result_complete") { 
				HZIncentivizedAd.Fetch();
			}
			if (adState == "hide") { 
				HZIncentivizedAd.Fetch();
			}
			if (adState == "incentivized_result_incomplete") { 
				HZIncentivizedAd.Fetch();
			}
			if (adState == "failed") { 
				HZIncentivizedAd.Fetch();
			}
			if (adState == "fetch_failed") { 
				HZIncentivizedAd.Fetch();
			}
		};
		HZIncentivizedAd.SetDisplayListener(listener);
		

		lastTimeShowAd = PlayerPrefs.GetInt("lastTimeShowAd");
		nbrPartie = PlayerPrefs.GetInt("nbrPartie");
		if(nbrPartie >= lastTimeShowAd+AdFrequency.Manager.frequency){
			// Saving the current count first restarts the spacing: with frequency 3 and a last
			// count of 5, the next ad shows at game 8.
			PlayerPrefs.SetInt("lastTimeShowAd",nbrPartie);
			HZInterstitialAd.Show();
			HZIncentivizedAd.Fetch();
		}
		}
	}
}
