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
		Game.Start(2);
		Game.Press("gestionMenuPrincipal.PlayPressed");
		Game.Wait(1);
		for (int i = 0; i < 25; i++) { Game.Press("Drop.fire"); Game.Wait(1.3f); }
		Game.Wait(3);
		foreach (var m in UnityEngine.Object.FindObjectsOfType(typeof(MenuGameOver))) o.WriteLine(m.name + " " + ((MenuGameOver)m).gameObject.activeInHierarchy);
		foreach (var g in Engine.SceneObjects().Where(g => g.transform.parent == null)) o.WriteLine("root " + g.name + " " + g.activeSelf);
	}
}
