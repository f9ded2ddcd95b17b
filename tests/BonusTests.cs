/*
 * Drives whole games through the Game helpers and checks bonuses by reading the statics of Score
 * and gestionLevel, PlayerPrefs and the scene's objects. Each test begins with Play, which resets
 * those statics, and most call StillBoat so that drops centred with DropOn land squarely. A test
 * then drops crates, waits for them to fall, and compares scores, lives, counts and tags with the
 * values taken just before.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Bonus lines, bonuses on crates, flying bonuses.
public class BonusTests
{
	// Waits for the bonus of a hanging crate to light up, as the player does before tapping.
	static void Lit(GameObject caisse)
	{
		var icon = caisse.transform.Find("affichageBonus");
		// There are two phases, each capped at 200 waits of 0.02 s, or four seconds. The first
		// waits until the icon has shrunk almost to nothing and the second until it is back to
		// full size, so the tap comes at the start of a lit phase. If the icon never blinks, the
		// loops just run out.
		for (int n = 0; icon.localScale.x > 0.01f && n < 200; n++) Game.Wait(0.02f);
		for (int n = 0; icon.localScale.x < 0.99f && n < 200; n++) Game.Wait(0.02f);
	}

	[Fact]
	public void ACrateSettledAcrossALineGivesItsBonusOnceAndTheGoalLineOpensTheNextLevel()
	{
		Game.Play();
		Game.StillBoat();
		Game.Miss();
		var caisse = Game.DropAt(Game.Socle);
		float gained = 0f;
		for (int i = 0; i < 23; i++)
		{
			float before = Score.score;
			int vie = Score.vie;
			caisse = Game.DropOn(caisse);
			// Each landing gives 1 plus the perfect combo, so what is left is the line bonus: with
			// 10 before, a combo of 3 and 19 after, 19 - 10 - 1 - 3 = 5.
			float bonus = Score.score - before - 1 - Score.comboPerfect;
			gained += bonus;
			if (caisse.transform.position.y > 3.8f && caisse.transform.position.y < 4.3f) Assert.Equal(5f, bonus);
			else Assert.Equal(0f, bonus);
			if (caisse.transform.position.y > 7.9f && caisse.transform.position.y < 8.4f)
			{
				Assert.Equal(1, PlayerPrefs.GetInt("level2unlocked"));
				Assert.Equal("level 2", Game.Text("popUp(Clone)", "textObject"));
			}
			else if (caisse.transform.position.y < 7.9f) Assert.Equal(0, PlayerPrefs.GetInt("level2unlocked"));
			Assert.Equal(caisse.transform.position.y > 11.9f && caisse.transform.position.y < 12.4f ? vie + 1 : vie, Score.vie);
		}
		// A total of exactly 5 over 23 drops means the line in the 3.8 to 4.3 band paid once and
		// no other drop paid.
		Assert.Equal(5f, gained);
	}

	[Fact]
	public void NowAndThenTheHangingCrateBlinksABonusThatALitDropTurnsOn()
	{
		Game.Play();
		Game.StillBoat();
		var caisse = Game.DropAt(Game.Socle);
		GameObject hanging = Game.Hanging();
		// Up to six more drops, until the hanging crate shows a bonus sprite.
		for (int i = 0; i < 6 && hanging.transform.Find("affichageBonus").GetComponent<SpriteRenderer>().sprite == null; i++)
		{
			caisse = Game.DropOn(caisse);
			hanging = Game.Hanging();
		}
		Assert.NotNull(hanging.transform.Find("affichageBonus").GetComponent<SpriteRenderer>().sprite);
		Lit(hanging);
		// Only 0.1 s passes after the tap, so the highlight is read just after the lit crate is
		// released.
		Game.DropOn(caisse, 0.1f);
		Assert.True(hanging.transform.Find("highLightBonus").gameObject.activeSelf);
	}

	[Fact]
	public void EachCrateBonusActsWhenItsCrateLandsOrSettles()
	{
		for (int kind = 0; kind < 6; kind++)
		{
			Game.Play();
			Game.StillBoat();
			var below = Game.DropOn(Game.DropAt(Game.Socle));
			if (kind == 2) Game.Miss(2f);
			if (kind == 5) for (int i = 0; i < 4; i++) below = Game.DropOn(below);
			var creaBonus = GameObject.Find("N_gestion").GetComponent<CreaBonus>();
			// A one-entry list makes createBonus put this kind on the crate.
			creaBonus.bonusList = new[] { kind };
			var caisse = Game.Hanging();
			creaBonus.createBonus(caisse);
			Lit(caisse);
			float score = Score.score;
			int vie = Score.vie, dropped = Score.dropped;
			// A 0.25 offset from the crate below leaves room for kind 3 to show its centring.
			Game.DropAt(below.transform.position.x + 0.25f, 0f, 2f);
			switch (kind)
			{
				case 0: Assert.Equal(0.71f * 3f, caisse.GetComponent<BoxCollider2D>().size.x, 3); break;
				case 1:
					// These are the drops beyond this crate's own one; each extra crate scores 1
					// and carries a clone-of-clone name.
					int more = Score.dropped - dropped - 1;
					Assert.InRange(more, 1, 4);
					Assert.Equal(score + 1 + more, Score.score);
					Assert.Equal(more, GameObject.FindGameObjectsWithTag("caisse").Count(c => c.name == "caisse_01(Clone)(Clone)"));
					break;
				case 2: Assert.Equal(vie + 1, Score.vie); break;
				case 3: Assert.Equal(below.transform.position.x, caisse.transform.position.x, 3); break;
				case 4: Assert.Equal("caisseLocked", caisse.tag); break;
				case 5:
					Game.Wait(1f);
					Assert.True(below == null);
					Assert.True(caisse == null);
					Assert.True(Score.score >= score + 5);
					break;
			}
			if (kind != 1) Assert.Equal(dropped + 1, Score.dropped);
		}
	}

	[Fact]
	public void FlyingBonusesAreOffInEveryLevelAndWorkWhenSwitchedOn()
	{
		Game.Play();
		Game.StillBoat();
		gestionLevel.canBonus = false;
		Score.caisseNbr = 30;
		Score.score = 30f;
		Game.Wait(0.1f);
		Assert.Empty(GameObject.FindObjectsOfType(typeof(bonusMove)));
		gestionLevel.canBonusVolant = true;
		Game.Wait(0.1f);
		var created = GameObject.FindObjectsOfType(typeof(bonusMove));
		Assert.Single(created);
		Object.Destroy(((bonusMove)created[0]).gameObject);
		gestionLevel.canBonusVolant = false;
		Game.Miss();

		var caisses = new GameObject[GameObject.Find("N_gestion").GetComponent<creaBonusVolant>().bonus.Length];
		for (int k = 0; k < caisses.Length; k++)
		{
			int vie = Score.vie, dropped = Score.dropped;
			float score = Score.score;
			var volant = Game.Flying(k, Vector3.zero);
			caisses[k] = Game.DropAt(volant.transform.position.x, 0f, 2.5f);
			Assert.True(volant == null);
			if (k == 1) Assert.Equal((dropped + 4, score + 4f), (Score.dropped, Score.score));
			if (k == 4) Assert.Equal(vie + 1, Score.vie);
			if (k == 5) Assert.Equal(vie - 1, Score.vie);
		}
		Assert.True(caisses[0].GetComponent<CircleCollider2D>().isTrigger);
		Assert.Equal(2f, caisses[2].transform.localScale.x, 3);
		Assert.Equal(0.5f, caisses[3].transform.localScale.x, 3);
	}
}
