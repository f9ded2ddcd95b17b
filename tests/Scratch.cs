using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class Scratch
{
	readonly ITestOutputHelper o; public Scratch(ITestOutputHelper o){this.o=o;}
	[Fact] public void Look()
	{
		foreach (int seed in new[]{ 7, 42, 99, 123, 777, 1000, 2024, 31337, 5, 64 }) {
		Game.Start(seed);
		PlayerPrefs.SetInt("nbrPartie", 3);
		Engine.LoadScene("game_01");
		Game.Wait(0.04f);
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Game.Wait(2f);
		Score.score = 12f;
		for (int i = 0; i < 3; i++) Game.Miss();
		Game.Wait(1f);
		bool fc = GameObject.Find("menuFreeContinue(Clone)") != null;
		Game.Wait(5f);
		o.WriteLine($"seed {seed} fc {fc} watch {GameObject.Find("boutonWatch") != null} over {GameObject.Find("menuGameOver(Clone)") != null}");
		}
	}
}
