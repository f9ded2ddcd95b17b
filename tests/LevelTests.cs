/*
 * Checks each level's setup, the multiplayer game, and the motion of the boat, scenery and
 * pop-ups. It presses menu handlers through Game.Press and reads statics and scene objects. Each
 * level's setup is compared against a table indexed by level number.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The ten levels, multiplayer, scenery and motion.
public class LevelTests
{
	static int Count(System.Type type) { return GameObject.FindObjectsOfType(type).Length; }

	[Fact]
	public void EachLevelSetsTheBoatItsObstaclesOrBumpersTheCrateAndTheRules()
	{
		// Entry 0 is an unused default so that levels[n] is level n. Size is the boat collider's
		// width, bloc picks the crate prefab caisse_0{bloc + 1}, and rotZ is the boat's sway
		// angle.
		var levels = new (float size, int obstacles, int bumpers, int bloc, bool bonus, bool perfect, float rotZ)[]
		{
			default, (2.4f, 0, 0, 0, true, true, 3.5f), (2.2f, 0, 1, 0, true, true, 3.5f), (2f, 2, 0, 0, true, true, 3.75f),
			(1.2f, 0, 0, 0, true, true, 3.75f), (2.2f, 0, 2, 0, true, true, 3.5f), (1f, 4, 0, 0, true, true, 3.5f),
			(2.2f, 0, 0, 2, false, false, 3.5f), (2.2f, 0, 1, 0, true, true, 3.5f), (2.2f, 2, 0, 1, false, false, 3.5f),
			(1.5f, 3, 0, 0, true, true, 10f),
		};
		Game.Start();
		for (int n = 1; n <= 10; n++) PlayerPrefs.SetInt("level" + n + "unlocked", 1);
		Game.Press("gestionMenuPrincipal.nextPreviousPressed");
		for (int n = 1; n <= 10; n++)
		{
			Game.Wait(0.04f);
			var expected = levels[n];
			var socle = GameObject.Find("N_socle");
			Assert.Equal(n, gestionLevel.level);
			Assert.Equal(expected.size, socle.GetComponent<setSizeSocle>().boxColliderSocle.size.x, 3);
			// Level 4 is the only one whose boat collider is off.
			Assert.Equal(n != 4, socle.GetComponent<setSizeSocle>().boxColliderSocle.enabled);
			Assert.Equal(expected.rotZ, socle.GetComponent<socleMove>().amplitudeRotZ);
			Assert.Equal(expected.obstacles, Count(typeof(obstacleMove)));
			Assert.Equal(expected.bumpers, Count(typeof(bonusBounce)));
			Assert.Equal("caisse_0" + (expected.bloc + 1) + "(Clone)", Game.Hanging().name);
			// Every level keeps flying bonuses off and has a goal of 75.
			Assert.Equal((expected.bonus, expected.perfect, false, 75), (gestionLevel.canBonus, gestionLevel.canPerfect, gestionLevel.canBonusVolant, gestionLevel.levelGoal));
			Assert.Contains(Engine.SceneObjects(), g => g.name == "decorFondList" + n + "(Clone)");
			Game.Press("gestionMenuPrincipal.nextLevelPressed");
		}
	}

	[Fact]
	public void PlayersTakeTurnsAMissPutsThePlayerOutAndTheLastOneLeftWins()
	{
		Game.Start();
		Game.Press("gestionMenuPrincipal.MultiPressed");
		Game.Press("gestionMenuPrincipal.MultiPressed");
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Game.Wait(2f);
		Assert.True(Score.isMulti);
		Assert.Equal((1, 2, 3), (Score.playerTurn, Score.nextPlayerTurn, Score.playerLeft));
		Assert.True(GameObject.Find("perso3") != null);
		Assert.True(GameObject.Find("perso4") == null);
		Assert.Empty(GameObject.FindObjectsOfType(typeof(ligneBonusMove)));

		// A miss puts a player out without costing a life.
		Game.Miss();
		Assert.Equal((2, 3), (Score.playerTurn, Score.nextPlayerTurn));
		Assert.True(Score.playerDead[2]);
		Assert.Equal("spritePersoLoose", GameObject.Find("perso2").GetComponent<Image>().sprite.name);
		Assert.Equal(3, Score.vie);
		Game.DropAt(Game.Socle);
		// Turns pass over the player marked dead: current and next go (3, 1), then (1, 3).
		Assert.Equal((3, 1), (Score.playerTurn, Score.nextPlayerTurn));
		Game.DropAt(Game.Socle);
		Assert.Equal((1, 3), (Score.playerTurn, Score.nextPlayerTurn));
		// Landings in multiplayer leave the score at 0.
		Assert.Equal(0f, Score.score);
		Game.Miss();
		Assert.Equal(1, Score.playerLeft);
		Assert.Equal(1, Score.wicthWon);
		while (GameObject.Find("menuGameOverMulti(Clone)") == null) Game.Wait(0.02f);
		Game.Wait(0.6f);
		Assert.Equal("spriteWinnerList1", GameObject.Find("spriteWinner").GetComponent<Image>().sprite.name);
		Assert.Equal(6, Engine.SceneObjects().Count(g => g.name == "sparks(Clone)" && g.activeInHierarchy));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, MenuGameOver.screenshotFilename)));
		// The share text is caught from the console, with its spaces encoded as %20.
		Assert.Contains("playing%20with%203%20players", Game.Output(() => Game.Press("MenuGameOverMulti.SharePressed")));
		Game.Press("MenuGameOverMulti.PlayPressed");
		Game.Wait(1f);
		// Playing again from the menu resets the drop count but keeps three players.
		Assert.Equal(0, Score.dropped);
		Assert.Equal(3, Score.playerNumber);

		// a crate that puts the next player out on a flying bonus, then misses the boat, is still taken by the sea
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Game.Wait(2f);
		// Flying bonus 5 is set at x = 5, near the x = 6 where Miss releases the crate.
		Game.Flying(5, new Vector3(5f, 0f, 0f));
		var caisse = Game.Miss(2f);
		Assert.True(Score.playerDead[2]);
		Assert.True(caisse == null);
	}

	[Fact]
	public void TheBoatSwaysTheHelicopterFliesAndTheSceneryAndPopUpsMove()
	{
		Game.Play();
		var moving = new[] { "N_socle", "N_master", "nuage", "pileDecor" }.Select(n => GameObject.Find(n).transform).ToArray();
		var before = moving.Select(t => t.position).ToArray();
		// Waits only 0.95 s, so the landing's score pop-up is still there to be watched rising.
		var caisse = Game.DropAt(Game.Socle, 0f, 0.95f);
		var popUp = GameObject.Find("affichageScore(Clone)").transform;
		float popUpY = popUp.position.y;
		Game.Wait(0.5f);
		Assert.True(popUp.position.y > popUpY);
		Game.Wait(1f);
		Assert.True(popUp == null);
		for (int i = 0; i < moving.Length; i++) Assert.NotEqual(before[i], moving[i].position);
		var shadow = caisse.transform.Find("caisse_ombre_01").position - caisse.transform.position;
		Assert.Equal((0.06f, -0.06f), (shadow.x, shadow.y), (a, b) => Mathf.Abs(a.Item1 - b.Item1) < 1e-4f && Mathf.Abs(a.Item2 - b.Item2) < 1e-4f);
		var vague = GameObject.Find("vague").transform;
		// Pushed to -31, the wave is back at 17 after one frame.
		vague.position = new Vector3(-31f, 0f, 0f);
		Game.Wait(0.02f);
		Assert.Equal(17f, vague.position.x);

		gestionLevel.level = 3;
		PlayerPrefs.SetInt("level3unlocked", 1);
		Engine.LoadScene("game_01");
		Game.Wait(0.1f);
		var socle = GameObject.Find("N_socle").transform;
		var obstacle = ((obstacleMove)GameObject.FindObjectsOfType(typeof(obstacleMove))[0]).transform;
		// The obstacle's place in the boat's own frame; after 3 s of play it is unchanged, so the
		// obstacle moves with the boat.
		var place = socle.InverseTransformPoint(obstacle.position);
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Game.Wait(3f);
		Assert.Equal(place.x, socle.InverseTransformPoint(obstacle.position).x, 3);
	}
}
