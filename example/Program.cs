using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game's scripts: builds the loaded scene, runs the frames and passes
/// the player's actions, one a line on standard input, to the scripts. After each action it prints
/// the scene and what its active labels and bars show.
/// </summary>
public static class Program
{
	const string Help = "actions: click <path> | press <path> | release <path> | key Escape | wait <seconds> | quit";

	public static void Main()
	{
		Console.WriteLine(Help);
		Scenes.Register();
		Engine.Load("level");
		Engine.Wait(0.1f);
		Show();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (!Play(line))
				Console.WriteLine(Help);
			Show();
		}
	}

	/// <summary>
	/// Plays one action, then lets a tenth of a second pass; a wait lets its own time pass.
	/// </summary>
	public static bool Play(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		GameObject target = GameObject.Find(argument);
		float seconds;
		if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Engine.Wait(seconds);
			return true;
		}
		if (words[0] == "key" && argument == "Escape")
			Engine.PressKey(KeyCode.Escape);
		else if (target && words[0] == "click")
			target.SendMessage("OnClick");
		else if (target && (words[0] == "press" || words[0] == "release"))
			target.SendMessage("OnPress", words[0] == "press");
		else
			return false;
		Engine.Wait(0.1f);
		return true;
	}

	static void Show()
	{
		var labels = UnityEngine.Object.FindObjectsOfType<UILabel>().Select(l => l.name + ": " + l.text);
		var bars = UnityEngine.Object.FindObjectsOfType<UIProgressBar>().Select(b => b.name + ": " + b.value.ToString(CultureInfo.InvariantCulture));
		Console.WriteLine("[" + Engine.scene + "] " + string.Join(" | ", labels.Concat(bars)));
	}
}
