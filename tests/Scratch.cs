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
		Game.Play();
		Game.DropAt(Game.Socle);
		Game.Miss(); Game.Miss();
		var m = Game.Miss(0.5f);
		var falling = Game.DropAt(-6f, 0f, 0.9f);
		foreach (var g in GameObject.FindGameObjectsWithTag("caisse")) o.WriteLine($"  {g.transform.position} parent {g.transform.parent} v {g.GetComponent<Rigidbody2D>().velocity} saved {g.GetComponent<pauseRigid>()?.savedVelocity}");
		o.WriteLine($"score {Score.score}");
		for (int i = 0; i < 30; i++) { Game.Wait(0.1f); o.WriteLine($"{Time.time} score {Score.score} vie {Score.vie} {falling == null} {GameObject.FindGameObjectsWithTag("caisse").Length}"); }
	}
}
