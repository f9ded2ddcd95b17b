using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts each test as the example starts the game: cleared PlayerPrefs, a fresh launcher, the same taps.
public static class Game
{
	static Game()
	{
		Environment.SetEnvironmentVariable("STACKBUDDIES_DATA", Path.Combine(Path.GetTempPath(), "stackbuddies-tests-" + Environment.ProcessId));
		Scenes.Register();
	}

	// The scripts keep these in statics, which only a new run of the app would clear.
	public static void Start(int seed = 1)
	{
		PlayerPrefs.DeleteAll();
		gestionLevel.level = 0;
		Score.playerNumber = 0;
		Score.isMulti = false;
		Engine.Seed(seed);
		Engine.LoadScene("launcher");
		Engine.Wait(0.04f);
	}

	public static void Press(string target) { Program.Press(target); }
	public static void Wait(float seconds) { Engine.Wait(seconds); }
	public static string Text(string name) { return GameObject.Find(name)?.GetComponent<Text>()?.text; }

	public static string Output(Action action)
	{
		var old = Console.Out;
		var writer = new StringWriter();
		Console.SetOut(writer);
		try { action(); }
		finally { Console.SetOut(old); }
		return writer.ToString();
	}
}
