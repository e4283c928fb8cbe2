using System;
using UnityEngine;

// Plays the game once through, printing a line a step with what the screen shows.
public static class Program {
	static void Step(string step) {
		Console.WriteLine(step.PadRight(16) + Player.Screen());
	}

	static void Tap(string path, string step) {
		Player.Tap(path);
		Player.Frame();
		Step(step);
	}

	public static void Main() {
		Engine.logPath = "player.log";
		Player.Boot("PlayerPrefs.txt");
		Player.Frame();
		Step("start");
		Tap("music", "music off");
		Tap("music", "music on");
		Tap("help", "help");
		Tap("back", "back");
		Tap("chengjiu", "achievements");
		Tap("back", "back");
		Tap("exitUI", "exit dialog");
		Tap("appquitquxiao", "exit cancelled");
		Tap("main", "start game");
		Tap("back", "back");
		Console.WriteLine("quit: " + Engine.quit);
	}
}
