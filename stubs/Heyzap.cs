// Stand-in for the Heyzap ad network (namespace Heyzap), not its SDK: no ad is fetched or shown. Fetch
// readies one rewarded ad; Show, while one is ready, tells the listener "show",
// "incentivized_result_complete" and "hide", in that order, and uses it up; with none ready it tells
// "failed". The interstitial prints that it was shown. Only a test's own setting of closedBeforeTheEnd has the
// player close the next video early: "incentivized_result_incomplete" then stands for the complete one.
using UnityEngine;

namespace Heyzap
{
	public class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener listener;
		static bool ready;
		public static bool closedBeforeTheEnd;

		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
		public static void Fetch() { ready = true; }
		public static bool IsAvailable() { return ready; }

		public static void Show()
		{
			if (!ready) { listener?.Invoke("failed", null); return; }
			ready = false;
			Debug.Log("ad: rewarded video shown");
			listener?.Invoke("show", null);
			listener?.Invoke(closedBeforeTheEnd ? "incentivized_result_incomplete" : "incentivized_result_complete", null);
			closedBeforeTheEnd = false;
			listener?.Invoke("hide", null);
		}
	}

	public class HZInterstitialAd
	{
		public static void Show() { Debug.Log("ad: interstitial shown"); }
	}
}
