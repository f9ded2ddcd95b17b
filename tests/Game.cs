using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts each test as the example starts the game: cleared PlayerPrefs, a fresh launcher, the same taps.
public static class Game
{
	static Game()
	{
		// A folder per process keeps files written by one run of the tests out of another's.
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
		// Cleared so a listener from an earlier test's scene does not react here.
		Heyzap.HZIncentivizedAd.SetDisplayListener(null);
		if (Heyzap.HZIncentivizedAd.IsAvailable()) Heyzap.HZIncentivizedAd.Show();
		// The same seed gives the same random draws. This is what lets PauseAndAdsTests win the
		// roulette with seed 1 and lose it with 2024.
		Engine.Seed(seed);
		Engine.LoadScene("launcher");
		Engine.Wait(0.04f);
	}

	public static void Play()
	{
		Start();
		Press("gestionMenuPrincipal.PlayPressed");
		Wait(2f);
	}

	// Three misses, then the game-over menu.
	public static void GameOver(float score = 0f, float wait = 3f)
	{
		Play();
		Score.score = score;
		// The third miss waits longer so its crate has fallen before the game-over wait.
		for (int i = 0; i < 3; i++) Miss(i < 2 ? 0.5f : 1.5f);
		Wait(wait);
	}

	/// <summary>
	/// This is null between a tap and the next crate being hung.
	/// </summary>
	public static GameObject Hanging() { return GameObject.FindGameObjectsWithTag("caisse").FirstOrDefault(c => c.transform.parent == helicoMove.PersoTransform); }

	// A tap, with the released crate put at x and turned by angle, then its fall.
	public static GameObject DropAt(float x, float angle = 0f, float wait = 1.5f)
	{
		var caisse = Hanging();
		Press("Drop.fire");
		// The crate is moved after the tap has released it, so it falls from the new x and angle.
		caisse.transform.position = new Vector3(x, caisse.transform.position.y, 0f);
		caisse.transform.eulerAngles = new Vector3(0f, 0f, angle);
		Wait(wait);
		return caisse;
	}

	// Square on the crate below, centred.
	public static GameObject DropOn(GameObject below, float wait = 1.5f) { return DropAt(below.transform.position.x, below.transform.eulerAngles.z, wait); }
	/// <summary>
	/// x = 6 lands off the boat.
	/// </summary>
	public static GameObject Miss(float wait = 1.5f) { return DropAt(6f, 0f, wait); }
	public static bool Active(string name) { return GameObject.Find(name) != null; }

	// Stops the boat's sway, for landings that must be exact.
	public static void StillBoat()
	{
		var socle = GameObject.Find("N_socle").GetComponent<socleMove>();
		socle.amplitudeX = socle.amplitudeY = socle.amplitudeRotZ = 0f;
	}

	// Flying bonus k of the scene's list, made at a place and kept still there.
	public static GameObject Flying(int k, Vector3 at)
	{
		var volant = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("N_gestion").GetComponent<creaBonusVolant>().bonus[k], at, Quaternion.identity);
		// With zero frequency the bonus stays still, so a drop at its x hits it.
		volant.GetComponent<bonusMove>().frequencePos = Vector3.zero;
		Wait(0.1f);
		return volant;
	}

	public static float Socle { get { return GameObject.Find("N_socle").transform.position.x; } }

	public static void Press(string target) { Program.Press(target); }
	public static void Wait(float seconds) { Engine.Wait(seconds); }
	public static string Text(string name) { return GameObject.Find(name)?.GetComponent<Text>()?.text; }
	public static string Text(string parent, string name) { return GameObject.Find(parent)?.transform.Find(name)?.GetComponent<Text>()?.text; }

	public static string Output(Action action)
	{
		var old = Console.Out;
		var writer = new StringWriter();
		Console.SetOut(writer);
		// Console output is restored even when the action throws.
		try { action(); }
		finally { Console.SetOut(old); }
		return writer.ToString();
	}
}
