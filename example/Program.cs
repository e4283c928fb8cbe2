using System;
using UnityEngine;

// Plays the game once through, printing a line a step with what the screen shows.
public static class Program {
	static void Step(string step) {
		Console.WriteLine(step.PadRight(16) + Player.Screen());
	}

	static void Tap(string path, string step) {
		Player.Tap(path);
		Player.Run(0.2f);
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
		GameObject.Find("center").transform.Rotate(new Vector3(0, 72, 0));
		Player.Run(0.2f);
		Step("turn");
		Tap("buy2", "buy car 2");
		Tap("go2", "go");
		Player.Run(1.6f);
		Step("loading");
		Player.Run(0.2f);
		Step("race");
		for (int i = 0; i < 20; i++) {
			Player.Run(3);
			Step("drive");
		}
		Console.WriteLine("quit: " + Engine.quit);
	}
}
