/*
 * Xunit tests that drive the menus through a Game helper: it starts or ends a game, presses
 * handlers named as class dot method, waits a given number of seconds and returns the text an
 * action printed. The tests then check scene names, PlayerPrefs keys, the static Score and
 * gestionLevel fields and which objects are active. Each test begins from Game.Start or
 * Game.GameOver. They cover browsing levels and the player count on the first menu, the sound
 * switch, the buttons that open scenes, the character display, the game-over buttons, and the
 * second menu reached through Home.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu, the game-over menu's buttons, sound, characters, the second menu.
public class MenuTests
{
	[Fact]
	public void MainMenuShowsBestLevelAndCoinsAndLockedLevelsAskForThePreviousOne()
	{
		Game.Start();
		// The best score and coin count are stored after Start, so the display must read them when
		// the level is shown by the press below, not at startup.
		PlayerPrefs.SetInt("highScoreLevel1", 12);
		PlayerPrefs.SetInt("coinsNumber", 40);
		// Previous from the start ends on level 1, which shows the stored best and coins and keeps
		// N_menu visible.
		Game.Press("gestionMenuPrincipal.nextPreviousPressed");
		Game.Wait(0.04f);
		Assert.Equal(1, gestionLevel.level);
		Assert.Equal("12", Game.Text("affichageBest"));
		Assert.Equal("40", Game.Text("affichageCoins"));
		Assert.True(Game.Active("N_menu"));

		// Level 2 is locked. Its text names the level that unlocks it, the price comes from
		// storePrice, and both N_menu and N_socle are hidden.
		Game.Press("gestionMenuPrincipal.nextLevelPressed");
		Game.Wait(0.04f);
		Assert.Equal("at level 1", Game.Text("textLocked2"));
		Assert.Equal(storePrice.BranovelUnlockLevel2Price, Game.Text("textUnlockLevelPrice"));
		Assert.False(Game.Active("N_menu"));
		Assert.False(Game.Active("N_socle"));

		// From level 3 on, boutonUnlockLevel is hidden. Nine more presses from level 3 would reach
		// 12 if nothing stopped them, so the expected 10 is the upper end.
		Game.Press("gestionMenuPrincipal.nextLevelPressed");
		Game.Wait(0.04f);
		Assert.Equal("at level 2", Game.Text("textLocked2"));
		Assert.False(Game.Active("boutonUnlockLevel"));
		for (int i = 0; i < 9; i++) { Game.Press("gestionMenuPrincipal.nextLevelPressed"); Game.Wait(0.04f); }
		Assert.Equal(10, gestionLevel.level);
	}

	[Fact]
	public void MultiPressedCyclesOneToFivePlayers()
	{
		Game.Start();
		// Each press raises Score.playerNumber by one from 1 and swaps which boutonMulti button is
		// active. The fifth press wraps 5 back to 1.
		for (int n = 2; n <= 5; n++)
		{
			Game.Press("gestionMenuPrincipal.MultiPressed");
			Assert.Equal(n, Score.playerNumber);
			Assert.True(Game.Active("boutonMulti" + n));
			Assert.False(Game.Active("boutonMulti" + (n - 1)));
		}
		Game.Press("gestionMenuPrincipal.MultiPressed");
		Assert.Equal(1, Score.playerNumber);
	}

	[Fact]
	public void SoundSwitchIsSavedAndEffectsAndMusicFollowIt()
	{
		Game.Start();
		// While sound is still off, a handler prints nothing. This is the baseline for the checks
		// that follow.
		Assert.Equal("", Game.Output(() => Game.Press("gestionMenuPrincipal.MultiPressed")));
		// Turning sound on stores switchSon as 1, plays the menu sound and the menu music, and
		// shows boutonSonOff.
		string on = Game.Output(() => Game.Press("gestionMenuPrincipal.SoundOnPressed"));
		Assert.Equal(1, PlayerPrefs.GetInt("switchSon"));
		Assert.Contains("sound: menu", on);
		Assert.Contains("music: soundMusicMenuMain", on);
		Assert.True(Game.Active("boutonSonOff"));
		// Once playing, the game music replaces the menu music, and a drop sound is printed within
		// the 0.1 second wait.
		string play = Game.Output(() => { Game.Press("gestionMenuPrincipal.PlayPressed"); Game.Wait(0.1f); });
		Assert.Contains("music: soundMusicGame", play);
		Assert.Contains("sound: drop", play);
		// Pausing pauses the music, and resuming from the pause menu starts the game music again.
		string pause = Game.Output(() => { Game.Press("MenuOnGame.PausePressed"); Game.Wait(0.1f); });
		Assert.Contains("music paused", pause);
		Assert.Contains("music: soundMusicGame", Game.Output(() => Game.Press("menuPause.PlayPressed")));

		// The scene is reloaded before switching off. Off stops the music and stores 0, after
		// which Play prints nothing at all.
		Engine.LoadScene("game_01");
		Game.Wait(0.04f);
		Assert.Contains("music stopped", Game.Output(() => Game.Press("gestionMenuPrincipal.SoundOffPressed")));
		Assert.Equal(0, PlayerPrefs.GetInt("switchSon"));
		Assert.Equal("", Game.Output(() => Game.Press("gestionMenuPrincipal.PlayPressed")));
	}

	[Fact]
	public void MenuButtonsOpenTheNoAdsAndCharacterScenesAndTheFacebookPage()
	{
		Game.Start();
		// The button only prints the page it opens. The expected text ends with one newline, so
		// exactly one line is printed.
		Assert.Equal("open: https://www.facebook.com/examplegamestudio\n", Game.Output(() => Game.Press("gestionMenuPrincipal.FacebookPressed")));
		Game.Press("gestionMenuPrincipal.CharacterChoicePressed");
		Game.Wait(0.04f);
		Assert.Equal("menuCharacterChoice", Engine.sceneName);
		// Escape in the character scene returns to game_01.
		Engine.PressKey(KeyCode.Escape);
		Game.Wait(0.04f);
		Assert.Equal("game_01", Engine.sceneName);
		Game.Press("gestionMenuPrincipal.NoAdsPressed");
		Game.Wait(0.04f);
		Assert.Equal("menuNoAds_01", Engine.sceneName);
	}

	[Fact]
	public void CharacterButtonCountsWhatTheCoinsBuyAndTheStackerWearsTheChosenOne()
	{
		Game.Start();
		// pastille starts hidden. It shows once 160 coins are stored and the scene is reloaded,
		// and affichageNbr then counts 2.
		Assert.False(Game.Active("pastille"));
		PlayerPrefs.SetInt("coinsNumber", 160);
		// A witchCharacter of 3 picks the third sprite set for the menu portrait, for the
		// stacker's body in N_master and, after Play, for its mouth and eye.
		PlayerPrefs.SetInt("witchCharacter", 3);
		Engine.LoadScene("game_01");
		Game.Wait(0.04f);
		Assert.True(Game.Active("pastille"));
		Assert.Equal("2", Game.Text("affichageNbr"));
		Assert.Equal("perso3", GameObject.Find("affichagePerso").GetComponent<Image>().sprite.name);
		var master = GameObject.Find("N_master");
		Assert.Equal("spriteCorpList3", master.GetComponent<characterTune>().corps.sprite.name);
		var face = master.GetComponent<animSpriteMaster>();
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Assert.Equal("spriteBouche3", face.boucheObject.sprite.name);
		Assert.Equal("spriteOeilA3", face.oeilAObject.sprite.name);
		// After a second of play the mouth is sprite 5. After a miss costs a life it is sprite 4.
		Game.Wait(1f);
		Assert.Equal("spriteBouche5", face.boucheObject.sprite.name);
		// Score.vie is 3 here. The loop below waits until the miss has taken a life before
		// checking the face.
		Game.Miss(0.1f);
		while (Score.vie == 3) Game.Wait(0.02f);
		Assert.Equal("spriteBouche4", face.boucheObject.sprite.name);
	}

	[Fact]
	public void GameOverButtonsReplayHomeResetRateShareAndLeaderboard()
	{
		// The game ends at 914 points. The first leaderboard press only signs in, and the second
		// posts 914 to the level 1 leaderboard. Share and rate print the links they open, and the
		// share text carries the score.
		Game.GameOver(914f);
		string board = Game.Output(() => Game.Press("MenuGameOver.GameCenterPressed"));
		Assert.Contains("signed in", board);
		Assert.Contains("leaderboard LEADERBOARD_ID_LEVEL_01: 914", Game.Output(() => Game.Press("MenuGameOver.GameCenterPressed")));
		Assert.Contains("open: https://twitter.com/intent/tweet?text=Love%20to%20stack%21%20I%20just%20scored%20914", Game.Output(() => Game.Press("MenuGameOver.SharePressed")));
		Assert.Contains("open: https://play.google.com/store/apps/details?id=com.example.stackbuddies", Game.Output(() => Game.Press("MenuGameOver.RatePressed")));

		// Replay shows boutonSkip and removes every caisse within half a second. Within another
		// second it reloads game_01 with gameOver cleared.
		Game.Press("MenuGameOver.PlayPressed");
		Assert.True(Game.Active("boutonSkip"));
		Game.Wait(0.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("caisse"));
		Game.Wait(1f);
		Assert.Equal("game_01", Engine.sceneName);
		Assert.False(Score.gameOver);

		// Play as soon as the menu shows, before the coins are counted
		Game.GameOver(0f, 0f);
		while (GameObject.Find("menuGameOver(Clone)") == null) Game.Wait(0.02f);
		// Play pressed before the coins are counted must still leave the game-over state within
		// two seconds.
		Game.Press("MenuGameOver.PlayPressed");
		Game.Wait(2f);
		Assert.False(Score.gameOver);

		// Skip and Home both end the game-over state. Home loads menu_01.
		Game.GameOver();
		Game.Press("MenuGameOver.SkipPressed");
		Game.Wait(0.04f);
		Assert.False(Score.gameOver);
		Game.GameOver();
		Game.Press("MenuGameOver.HomePressed");
		Game.Wait(0.04f);
		Assert.Equal("menu_01", Engine.sceneName);
		Game.GameOver();
		// Reset reloads game_01, sets level1unlocked back to 1 and sets nbrPartie to 0.
		Game.Press("MenuGameOver.ResetPressed");
		Game.Wait(0.06f);
		Assert.Equal("game_01", Engine.sceneName);
		Assert.Equal(1, PlayerPrefs.GetInt("level1unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("nbrPartie"));
	}

	[Fact]
	public void SecondMenuShowsTheBestScoreCountsPlayersAndPlays()
	{
		// A game over at 9 points followed by Home reaches the second menu, which shows 9 as the
		// best score.
		Game.GameOver(9f);
		Game.Press("MenuGameOver.HomePressed");
		Game.Wait(0.04f);
		Assert.Equal("9", Game.Text("affichageBest"));
		Assert.Equal("players1", GameObject.Find("cadreNumberPlayer").GetComponent<Image>().sprite.name);
		// Minus from one player wraps to five. Two presses of plus from five go to 1 and then 2.
		Game.Press("MenuPrincipal.MoinsPressed");
		Assert.Equal("players5", GameObject.Find("cadreNumberPlayer").GetComponent<Image>().sprite.name);
		Game.Press("MenuPrincipal.PlusPressed");
		Game.Press("MenuPrincipal.PlusPressed");
		Assert.Equal(2, Score.playerNumber);
		Game.Press("MenuPrincipal.SoundOnPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("switchSon"));
		Assert.Contains("open: https://twitter.com/intent/tweet", Game.Output(() => Game.Press("MenuPrincipal.SharePressed")));
		Assert.Contains("open: https://play.google.com", Game.Output(() => Game.Press("MenuPrincipal.RatePressed")));
		// Play here loads game_01 and leaves Score.isMulti false, even with two players chosen.
		Game.Press("MenuPrincipal.PlayPressed");
		Game.Wait(0.04f);
		Assert.Equal("game_01", Engine.sceneName);
		Assert.False(Score.isMulti);
	}
}
