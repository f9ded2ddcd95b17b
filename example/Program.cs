// The start: does the engine's part and no more. Builds the scenes (Scenes.cs), loads "launcher", runs the
// frames and passes on the player's taps, read from standard input one command a line:
//   press Type.Method | wait S | key Escape | background on|off | screen
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("launcher");
		Engine.Wait(0.04f);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line.Trim());
		PrintScreen();
	}

	public static void Run(string line)
	{
		if (line.Length == 0 || line.StartsWith("#")) return;
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "press": Press(argument); break;
			case "wait" when float.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var seconds): Engine.Wait(seconds); break;
			case "key" when argument == "Escape": Engine.PressKey(KeyCode.Escape); Engine.Frame(); break;
			case "background" when argument == "on" || argument == "off": Engine.ApplicationPause(argument == "on"); break;
			case "screen": PrintScreen(); break;
			default: Console.WriteLine("error: unknown command: " + line); break;
		}
	}

	// A tap: calls that public method on the active script of that type.
	public static void Press(string target)
	{
		var parts = target.Split('.');
		var type = parts.Length == 2 ? typeof(Score).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0] && typeof(MonoBehaviour).IsAssignableFrom(t)) : null;
		var method = type?.GetMethod(parts[1], Type.EmptyTypes);
		var script = type == null ? null : UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
		if (method == null || script == null) { Console.WriteLine("error: no active " + target); return; }
		try
		{
			if (method.Invoke(script, null) is IEnumerator routine) ((MonoBehaviour)script).StartCoroutine(routine);
		}
		catch (System.Reflection.TargetInvocationException e) { Console.Error.WriteLine(target + ": " + e.InnerException); }
	}

	// What the screen shows, in words.
	public static void PrintScreen()
	{
		Console.WriteLine("scene: " + Engine.sceneName);
		foreach (var go in Engine.SceneObjects().Where(g => g.activeInHierarchy))
		{
			if (go.GetComponent<Text>() is Text text) Console.WriteLine(go.name + ": " + text.text);
			if (go.GetComponent<TextMesh>() is TextMesh mesh) Console.WriteLine(go.name + ": " + mesh.text);
			if (go.GetComponent<Image>() is Image image) Console.WriteLine(go.name + ": " + image.sprite?.name);
		}
	}
}
