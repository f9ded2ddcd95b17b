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
		Game.Start(3);
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Game.Wait(1);
		for (int i = 0; i < 25; i++)
		{
			Game.Press("Drop.fire");
			for (int k=0;k<13;k++){ Game.Wait(0.1f); }
			var h = GameObject.Find("N_master").transform;
			var caisses = GameObject.FindGameObjectsWithTag("caisse").Length; var locked = GameObject.FindGameObjectsWithTag("caisseLocked").Length;
			o.WriteLine($"drop {i} heli {h.position} ang {h.eulerAngles.z:F1} score {Score.score} vie {Score.vie} combo {Score.comboPerfect} caisses {caisses} locked {locked} hL {Score.hauteurCaisseLocked:F2} cam {Camera.main.transform.position.y:F2} dropped {Score.dropped}");
		}
	}
}
