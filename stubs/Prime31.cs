// Stand-ins for the Prime31 plug-ins (namespace Prime31), not the plug-ins: EtceteraAndroid's device dialog
// prints itself; PlayGameServices, the sign-in and leaderboard service, signs in a local player and keeps
// each board's best score in memory; GoogleIAB, the billing service, answers every purchase unpaid, through
// the failure handler. A completed purchase is raised only by a test's own call to raisePurchaseSucceeded.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class EtceteraAndroid
	{
		public static void showAlert(string title, string message, string positiveButton, string negativeButton)
		{
			Debug.Log("dialog: " + title + " " + message + " [" + positiveButton + "] [" + negativeButton + "]");
		}
	}

	public class PlayGameServices
	{
		static bool signedIn;
		static readonly SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

		public static bool isSignedIn() { return signedIn; }
		public static void authenticate() { signedIn = true; Debug.Log("signed in: local player"); }

		public static void submitScore(string leaderboardId, long score, string tag)
		{
			if (!boards.TryGetValue(leaderboardId, out var best) || score > best) boards[leaderboardId] = score;
		}

		public static void showLeaderboards()
		{
			foreach (var board in boards) Debug.Log("leaderboard " + board.Key + ": " + board.Value);
		}
	}

	public class GoogleIAB
	{
		public static Action purchaseFailedEvent;
		public static Action purchaseSucceededEvent;

		/// <summary>
		/// Here every purchase fails at once, whereas the real purchaseProduct opens the store's
		/// payment flow.
		/// </summary>
		public static void purchaseProduct(string sku)
		{
			Debug.Log("billing: " + sku + " not paid");
			purchaseFailedEvent?.Invoke();
		}

		public static void raisePurchaseSucceeded() { purchaseSucceededEvent?.Invoke(); }
	}
}
