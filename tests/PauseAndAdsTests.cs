/*
 * Xunit tests for what interrupts a game: pause and resume, leaving from the pause menu, the back
 * key and application pause, the No Ads purchase, interstitial and rewarded ads from Heyzap, and
 * the free continue offered after a game over. FreeContinue prepares that last case. It reaches
 * the third game so that an ad is fetched, plays to a game over and returns the free-continue
 * menu, or null if none is found. It also stores in fallingAtGameOver the piece the tests later
 * expect to be gone.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

// The free continue, pause, No Ads, ads and the back key.
public class PauseAndAdsTests
{
	[Fact]
	public void PauseFreezesTheGameAndPlayResumesIt()
	{
		Game.Play();
		// DropAt puts one piece in flight over the socle, so the pause checks can see its physics
		// frozen and restored.
		var falling = Game.DropAt(Game.Socle, 0f, 0.3f);
		var velocity = falling.GetComponent<Rigidbody2D>().velocity;
		// While paused, the falling piece turns kinematic, the hanging piece and N_GUI are gone,
		// the camera size becomes 10 and the background music stops.
		Game.Press("MenuOnGame.PausePressed");
		Game.Wait(1.5f);
		Assert.True(Score.pause);
		Assert.True(Game.Active("MenuPause(Clone)"));
		Assert.Null(Game.Hanging());
		Assert.False(Game.Active("N_GUI"));
		Assert.True(falling.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(10f, Camera.main.orthographicSize);
		Assert.False(GameObject.Find("musicBackground").GetComponent<AudioSource>().isPlaying);
		// Firing a drop while paused does not add one: Score.dropped stays at 2.
		Game.Press("Drop.fire");
		Assert.Equal(2, Score.dropped);

		// Resuming clears pause and gives back N_GUI, physics and a hanging piece. The camera
		// returns to size 5 within two decimal places, and the score is 2.
		Game.Press("menuPause.PlayPressed");
		Game.Wait(1.6f);
		Assert.False(Score.pause);
		Assert.False(Game.Active("MenuPause(Clone)"));
		Assert.True(Game.Active("N_GUI"));
		Assert.False(falling.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(5f, Camera.main.orthographicSize, 2);
		Assert.Equal(2f, Score.score);
		Assert.NotNull(Game.Hanging());
	}

	[Fact]
	public void PauseMenuRetryAndHomeReloadTheGame()
	{
		Game.Play();
		Game.Press("MenuOnGame.PausePressed");
		Game.Wait(0.1f);
		// Retry clears pause and resets Score.dropped to 0. Home from the pause menu ends play and
		// shows N_menu again.
		Game.Press("menuPause.RetryPressed");
		Game.Wait(0.04f);
		Assert.False(Score.pause);
		Assert.Equal(0, Score.dropped);
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Game.Press("MenuOnGame.PausePressed");
		Game.Wait(0.1f);
		Game.Press("menuPause.HomePressed");
		Game.Wait(0.04f);
		Assert.False(Score.isPlaying);
		Assert.True(Game.Active("N_menu"));
	}

	[Fact]
	public void BackKeyPausesResumesRestartsAfterAGameOverAndAsksToQuitInTheMenu()
	{
		Game.Start();
		// In the menu, Escape opens a quit dialog. In play it toggles pause, and after a game over
		// it clears both gameOver and isPlaying.
		string quit = Game.Output(() => { Engine.PressKey(KeyCode.Escape); Game.Wait(0.02f); });
		Assert.Contains("dialog: Quit? Are you sure you want to quit?", quit);
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Engine.PressKey(KeyCode.Escape);
		Game.Wait(0.02f);
		Assert.True(Score.pause);
		Assert.True(Game.Active("MenuPause(Clone)"));
		Engine.PressKey(KeyCode.Escape);
		Game.Wait(0.02f);
		Assert.False(Score.pause);

		// An application pause sets Score.pause at once, while the pause menu is only checked
		// after the wait.
		Engine.ApplicationPause(true);
		Assert.True(Score.pause);
		Game.Wait(0.02f);
		Assert.True(Game.Active("MenuPause(Clone)"));

		Game.GameOver();
		Engine.PressKey(KeyCode.Escape);
		Game.Wait(0.02f);
		Assert.False(Score.gameOver);
		Assert.False(Score.isPlaying);
	}

	[Fact]
	public void NoAdsShowsThePriceAndBuyEndsUnpaidUnlessAPurchaseCompletes()
	{
		// Buying without a completed store purchase prints purchaseFailedEvent, leaves thinkAnim
		// hidden and keeps noAdsBought at 0, so Launcher.canShowAds stays true.
		Game.Start();
		Game.Press("gestionMenuPrincipal.NoAdsPressed");
		Game.Wait(0.04f);
		Assert.True(Game.Active("bouttonBuy"));
		Assert.Equal(storePrice.Branovel_NoAdsPrice, Game.Text("prixNoAds"));
		Assert.False(Game.Active("thinkAnim"));
		Assert.Contains("////////purchaseFailedEvent", Game.Output(() => Game.Press("menuNoAds.BuyPressed")));
		Assert.False(Game.Active("thinkAnim"));
		Assert.Equal(0, PlayerPrefs.GetInt("noAdsBought"));
		Assert.True(Launcher.canShowAds);

		// A success raised through Prime31 stores noAdsBought as 1, turns canShowAds off and
		// returns to game_01. After that, NoAds followed by Home ends in game_01.
		Prime31.GoogleIAB.raisePurchaseSucceeded();
		Game.Wait(0.3f);
		Assert.Equal(1, PlayerPrefs.GetInt("noAdsBought"));
		Assert.False(Launcher.canShowAds);
		Assert.Equal("game_01", Engine.sceneName);
		Game.Press("gestionMenuPrincipal.NoAdsPressed");
		Game.Wait(0.04f);
		Game.Press("menuNoAds.HomePressed");
		Game.Wait(0.04f);
		Assert.Equal("game_01", Engine.sceneName);
	}

	[Fact]
	public void AnInterstitialEveryThreeGamesWhenAdsAreAllowedAndTheRewardedAdIsFetchedAgain()
	{
		Game.Start();
		// A game count of 2 shows no interstitial and fetches no rewarded ad. A count of 3 shows
		// one, stores 3 in lastTimeShowAd and fetches the rewarded ad, which is still available
		// after Show.
		PlayerPrefs.SetInt("nbrPartie", 2);
		Assert.DoesNotContain("interstitial", Game.Output(() => { Engine.LoadScene("game_01"); Game.Wait(0.04f); }));
		Assert.False(HZIncentivizedAd.IsAvailable());
		PlayerPrefs.SetInt("nbrPartie", 3);
		Assert.Contains("ad: interstitial shown", Game.Output(() => { Engine.LoadScene("game_01"); Game.Wait(0.04f); }));
		Assert.Equal(3, PlayerPrefs.GetInt("lastTimeShowAd"));
		Assert.True(HZIncentivizedAd.IsAvailable());
		HZIncentivizedAd.Show();
		Assert.True(HZIncentivizedAd.IsAvailable());

		// With canShowAds false, a count of 6, the next multiple of three, shows no interstitial.
		Launcher.canShowAds = false;
		PlayerPrefs.SetInt("nbrPartie", 6);
		Assert.DoesNotContain("interstitial", Game.Output(() => { Engine.LoadScene("game_01"); Game.Wait(0.04f); }));
	}

	// An ad fetched (the third game shows the interstitial), then a game over at 10 points.
	static GameObject FreeContinue(int seed)
	{
		// The seed fixes the roulette result. In the tests below, seed 1 wins and 2024 loses.
		Game.Start(seed);
		PlayerPrefs.SetInt("nbrPartie", 3);
		Engine.LoadScene("game_01");
		Game.Wait(0.04f);
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Game.Wait(2f);
		Score.score = 12f;
		// The misses use up the lives. The last one returns its piece, which is still falling when
		// the game ends.
		for (int i = 0; i < 2; i++) Game.Miss();
		Game.Miss(1.2f);
		fallingAtGameOver = Game.Miss(1f);
		Game.Wait(1f);
		// Returns null if no free-continue menu exists after the final wait.
		return GameObject.Find("menuFreeContinue(Clone)");
	}

	// dropped just before the third miss ends the game: still falling, too slowly for the game over to take it
	static GameObject fallingAtGameOver;

	[Fact]
	public void AWonRouletteOffersTheAdWhichGivesALifeBackAndResumesTheGame()
	{
		// With a winning roulette, the watch button is shown after five seconds and no game-over
		// menu exists yet. Watching the ad removes the menu and the late piece, gives back one
		// life and resumes play.
		Assert.NotNull(FreeContinue(1));
		Game.Wait(5f);
		Assert.True(Game.Active("boutonWatch"));
		Assert.Null(GameObject.Find("menuGameOver(Clone)"));
		Game.Press("menuFreeContinue.WatchPressed");
		Game.Wait(2f);
		Assert.Null(GameObject.Find("menuFreeContinue(Clone)"));
		Assert.True(fallingAtGameOver == null);
		Assert.Equal(1, Score.vie);
		Assert.False(Score.pause);
		Assert.False(Score.gameOver);
		// The next game over in the same game goes straight to the game-over menu, with no second
		// free continue.
		Game.Miss();
		Assert.Null(GameObject.Find("menuFreeContinue(Clone)"));
		Game.Wait(3f);
		Assert.NotNull(GameObject.Find("menuGameOver(Clone)"));
	}

	[Fact]
	public void ALostRouletteNoOrAnAdClosedBeforeItsEndGoesOnToTheGameOverMenu()
	{
		// A losing roulette shows no watch button, closes the free-continue menu by itself and
		// leads to the game-over menu.
		Assert.NotNull(FreeContinue(2024));
		Game.Wait(5f);
		Assert.False(Game.Active("boutonWatch"));
		Assert.Null(GameObject.Find("menuFreeContinue(Clone)"));
		Assert.True(Score.gameOver);
		Assert.NotNull(GameObject.Find("menuGameOver(Clone)"));

		Assert.NotNull(FreeContinue(1));
		// No leads to the game-over menu at once.
		Game.Press("menuFreeContinue.NoPressed");
		Game.Wait(0.04f);
		Assert.Null(GameObject.Find("menuFreeContinue(Clone)"));
		Assert.NotNull(GameObject.Find("menuGameOver(Clone)"));

		Assert.NotNull(FreeContinue(1));
		Game.Wait(5f);
		// An ad closed before its end gives no life back. Score.vie stays 0 and the game-over menu
		// follows.
		HZIncentivizedAd.closedBeforeTheEnd = true;
		Game.Press("menuFreeContinue.WatchPressed");
		Game.Wait(0.04f);
		Assert.Null(GameObject.Find("menuFreeContinue(Clone)"));
		Assert.NotNull(GameObject.Find("menuGameOver(Clone)"));
		Assert.Equal(0, Score.vie);
	}
}
