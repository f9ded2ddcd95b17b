/*
 * Checks the start, the solo game and its end by calling the Game helpers and reading Score's
 * statics, PlayerPrefs, scene names and UI texts. Every test opens with Start or Play, which clear
 * PlayerPrefs and load the launcher, so no test depends on another. Values are read after waits
 * long enough for crates to fall or menus to appear.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start, a solo game, lives and the game over, and the rules they rest on.
public class GameTests
{
	[Fact]
	public void LauncherOpensLevelOneTakesTheAdsFlagAndLoadsTheGame()
	{
		Game.Start();
		Assert.Equal("game_01", Engine.sceneName);
		Assert.Equal(1, PlayerPrefs.GetInt("level1unlocked"));
		Assert.True(Launcher.canShowAds);
		Assert.Equal("Level 1", Game.Text("affichageLevel"));

		PlayerPrefs.SetInt("noAdsBought", 1);
		Engine.LoadScene("launcher");
		Game.Wait(0.04f);
		Assert.False(Launcher.canShowAds);
	}

	[Fact]
	public void PlayDropsTheFirstCrateAndEachTapDropsTheNextThatScoresOnLanding()
	{
		Game.Start();
		// Read straight after the press, with no wait, the counters already show the first game
		// and the first crate dropped.
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("nbrPartie"));
		Assert.Equal(1, Score.dropped);
		Assert.True(GameObject.Find("N_GUI").activeSelf);
		Game.Wait(2f);
		Assert.Equal(5, GameObject.FindObjectsOfType(typeof(ligneBonusMove)).Length);
		Assert.NotNull(Game.Hanging());
		Assert.NotNull(GameObject.Find("tutorial"));

		Game.DropAt(Game.Socle + 0.3f);
		Assert.Null(GameObject.Find("tutorial"));
		Assert.Equal(2, Score.dropped);
		// Two crates have landed, the one Play dropped and this one, one point each.
		Assert.Equal(2f, Score.score);
		Assert.Equal("2", Game.Text("onGameScore"));
		Assert.NotNull(Game.Hanging());
	}

	[Fact]
	public void PerfectLandingsRaiseTheComboUpToNineAndAnOffCentreLandingResetsIt()
	{
		Game.Play();
		Game.StillBoat();
		var caisse = Game.DropAt(Game.Socle);
		for (int i = 1; i <= 10; i++)
		{
			float before = Score.score;
			caisse = Game.DropOn(caisse);
			// At i = 10 the clamp gives 9, the top of the combo.
			Assert.Equal(Mathf.Clamp(i, 0, 9), Score.comboPerfect);
			// The check is "at least" because a landing in a bonus line band adds more.
			Assert.True(Score.score >= before + 1 + Score.comboPerfect);
		}
		Game.DropAt(caisse.transform.position.x + 0.2f);
		Assert.Equal(0, Score.comboPerfect);
	}

	[Fact]
	public void ACrateSettledOnItsSideOrUpsideDownScoresFive()
	{
		Game.Play();
		Game.StillBoat();
		float before = Score.score;
		// The first crate rests on the boat with no parent, so dropping on the far side of the
		// boat keeps the tilted crates from landing on it.
		float away = GameObject.FindGameObjectsWithTag("caisse").First(c => c.transform.parent == null).transform.position.x > Game.Socle ? -1f : 1f;
		Game.DropAt(Game.Socle + away * 0.9f, 90f);
		Assert.Equal(before + 1 + 5, Score.score);
		Game.DropAt(Game.Socle + away * 0.3f, 180f);
		// Each settled crate adds 1 plus 5: 1 + 5 + 1 + 5 = before + 12.
		Assert.Equal(before + 2 + 10, Score.score);
	}

	[Fact]
	public void ACrateLocksOntoTheBoatOnceFourMoreAreDroppedAndTheHelicopterAndCameraRise()
	{
		Game.Play();
		Game.StillBoat();
		float helico = helicoMove.hauteurRef, camera = Camera.main.transform.position.y;
		var first = Game.DropAt(Game.Socle);
		var caisse = first;
		for (int i = 0; i < 3; i++) caisse = Game.DropOn(caisse);
		// With three crates on it the first is still free; with nine it is locked and kinematic.
		Assert.Equal("caisse", first.tag);
		for (int i = 0; i < 6; i++) caisse = Game.DropOn(caisse);
		Assert.Equal("caisseLocked", first.tag);
		Assert.True(first.GetComponent<Rigidbody2D>().isKinematic);
		Assert.True(Score.hauteurCaisseLocked > 1f);
		Assert.True(helicoMove.hauteurRef > helico + 1f);
		Assert.True(Camera.main.transform.position.y > camera);

		// after a flying duplicate the drops count ahead of the crates, so the next crate but one is in the lock
		// range at once: it still does not lock while it tips off the boat's end
		Game.Play();
		Game.StillBoat();
		Game.DropAt(Game.Flying(1, Vector3.zero).transform.position.x, 0f, 2.5f);
		// Dropped 1.8 off centre with only 0.5 s to fall, so the next drop comes while it is still
		// tipping off the end.
		var tipping = Game.DropAt(Game.Socle - 1.8f, 0f, 0.5f);
		Game.DropAt(Game.Socle);
		Assert.Equal("caisseKilled", tipping.tag);
		// One life is lost, to the tipping crate.
		Assert.Equal(2, Score.vie);
	}

	[Fact]
	public void AMissCostsALifeAndTheThirdEndsTheGameWithTheGameOverMenu()
	{
		Game.Play();
		Game.DropAt(Game.Socle);
		Assert.Equal(2f, Score.score);
		Game.Miss();
		Assert.Equal(2, Score.vie);
		Assert.Equal("spriteVieVide", GameObject.Find("vie2").GetComponent<Image>().sprite.name);
		Assert.Equal("spriteViePleine", GameObject.Find("vie1").GetComponent<Image>().sprite.name);
		Game.Miss();
		// The third miss waits only 0.5 s and the drop after it 0.9 s, so the game is caught
		// paused but not yet over. Three more seconds let the last crate fall away and the
		// game-over menu open.
		Game.Miss(0.5f);
		var falling = Game.DropAt(-6f, 0f, 0.9f);
		Assert.True(Score.pause);
		Assert.False(Score.gameOver);
		Game.Wait(3f);
		Assert.True(falling == null);
		Assert.True(Score.gameOver);
		Assert.NotNull(GameObject.Find("menuGameOver(Clone)"));
		Assert.Equal("1", Game.Text("menuGameOver(Clone)", "scoreObject"));
		Assert.Equal("1", Game.Text("menuGameOver(Clone)", "bestObject"));
		Assert.True(GameObject.Find("newObject").activeSelf);
		Assert.Equal("level 1", Game.Text("menuGameOver(Clone)", "levelObject"));
		Assert.Equal(1, PlayerPrefs.GetInt("highScoreLevel1"));
		Assert.Equal(3, PlayerPrefs.GetInt("coinsNumber"));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, MenuGameOver.screenshotFilename)));
	}

	[Fact]
	public void AGameOverThatReachesTheLevelGoalOpensTheNextLevel()
	{
		Game.GameOver(74f);
		Assert.Equal(0, PlayerPrefs.GetInt("level2unlocked"));
		Assert.Null(GameObject.Find("affichageLevelUnlocked"));
		// A score of 74 stays one short of the goal and 75 reaches it; the GameOver helper sets
		// the score before its three misses.
		Game.GameOver(75f);
		Assert.Equal(1, PlayerPrefs.GetInt("level2unlocked"));
		Assert.Equal("level 2", Game.Text("textLevelUnlocked"));
	}
}
