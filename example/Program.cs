// Plays the game: registers the game's scenes, loads the menu and plays the player's actions
// typed on standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static void Main()
	{
		Scenes.Register();
		Host.Start("MainMenu");
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine()) != null)
		{
			try { Act(line); }
			catch (Exception e) { Console.WriteLine("cannot do '" + line + "': " + e.Message); }
		}
	}

	/// <summary>
	/// One action: wait S; OBJECT METHOD [VALUE]; enter TRIGGER OBJECT; exit TRIGGER OBJECT;
	/// level NAME on the level select screen; slide VALUE on the menu's volume slider.
	/// </summary>
	public static void Act(string action)
	{
		var word = action.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word[0])
		{
			case "wait": Host.Run(Number(word[1])); break;
			case "enter":
			case "exit": GameObject.Find(word[1]).SendMessage(word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", GameObject.Find(word[2]).GetComponent<Collider>()); break;
			case "level" when Host.Scene == "LevelSelect": MadLevel.LoadLevelByName(word[1]); break;
			case "slide": GameObject.Find("Volume").GetComponent<Slider>().value = Number(word[1]); break;
			default: GameObject.Find(word[0]).SendMessage(word[1], word.Length < 3 ? null : int.TryParse(word[2], out int i) ? i : bool.TryParse(word[2], out bool b) ? b : Number(word[2])); break;
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
