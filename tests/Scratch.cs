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
		var err = new System.IO.StringWriter(); Console.SetError(err);
		Game.Play();
		var socle = GameObject.Find("N_socle").GetComponent<socleMove>();
		socle.amplitudeX = socle.amplitudeY = socle.amplitudeRotZ = 0f;
		Game.Miss();
		var volants = GameObject.Find("N_gestion").GetComponent<creaBonusVolant>().bonus;
		for (int k = 0; k < volants.Length; k++)
		{
			var volant = (GameObject)UnityEngine.Object.Instantiate(volants[k], Vector3.zero, Quaternion.identity);
			volant.GetComponent<bonusMove>().frequencePos = Vector3.zero;
			Game.Wait(0.1f);
			o.WriteLine($"k {k} {volants[k].name} at {volant.transform.position} hanging {Game.Hanging()} vie {Score.vie} pause {Score.pause} over {Score.gameOver}");
			var c = Game.Hanging(); Game.Press("Drop.fire"); c.transform.position = new Vector3(volant.transform.position.x, c.transform.position.y, 0);
			for (int i = 0; i < 5; i++) { Game.Wait(0.5f); o.WriteLine($"   {c.transform.position} {c.tag} volant {volant != null} vie {Score.vie} scale {c.transform.localScale}"); }
			o.WriteLine(err.ToString()); err.GetStringBuilder().Clear();
		}
	}
}
