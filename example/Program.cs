/*
 * Plays through the game by calling Player: Step pads a step name to 16 characters and appends
 * Player.Screen, and Tap presses a button by name or path, then runs 0.2 s before printing. Main
 * follows a fixed route through the menus into a race and back. Race steers and uses the car's
 * buttons on set frames, and the seed set after Boot makes each run alike.
 */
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

	// The player's hand: tilts the phone towards the place on the road farthest from the traffic ahead.
	static void Steer(GameObject car) {
		Vector3 at = car.transform.position;
		float target = at.x, best = -1;
		// Scores x from -8 to 8 in steps of 0.5. The score is the distance to the nearest traffic
		// car between 3 behind and 200 ahead, capped at 4, minus 0.1 per unit of sideways move.
		// Worked case: with traffic and car both at x = 0, both -4 and 4 score 3.6, and -4 wins
		// because ties keep the first.
		for (float x = -8; x <= 8; x += 0.5f) {
			float room = 4;
			foreach (GameObject npc in GameObject.FindGameObjectsWithTag("npc")) {
				Vector3 d = npc.transform.position - at;
				if (d.z > -3 && d.z < 200) room = Math.Min(room, Math.Abs(npc.transform.position.x - x));
			}
			if (room - Math.Abs(x - at.x) * 0.1f > best) {
				best = room - Math.Abs(x - at.x) * 0.1f;
				target = x;
			}
		}
		// The tilt grows 0.5 per unit of distance to the target, is damped by sideways speed, then
		// held to ±0.5.
		float tilt = (target - at.x) * 0.5f - car.rigidbody.velocity.x * 0.4f;
		Input.acceleration = new Vector3(Math.Max(-0.5f, Math.Min(0.5f, tilt)), 0, 0);
	}

	static void Race() {
		GameObject car = GameObject.FindWithTag("players");
		// At most 120 s at 30 frames a second, or until the level changes. From 40 s on the tilt
		// is zero.
		for (int frame = 1; Levels.current == "race" && frame < 30 * 120; frame++) {
			if (frame < 30 * 40) Steer(car);
			else Input.acceleration = Vector3.zero;
			if (frame == 30 * 8) UICamera.Press(GameObject.Find("UP"), true);
			if (frame == 30 * 9) {
				UICamera.Press(GameObject.Find("UP"), false);
				Step("boost");
			}
			if (frame == 30 * 12) {
				Tap("stopshow", "pause");
				Tap("fanhuiyouxi", "resume");
			}
			// Once a second, while coins remain and no item is active, uses the first item held,
			// in the order jingdeng, citie, sheld.
			if (frame % 30 == 0 && PlayercarRun.golds > 0 && !daojushiyong.jindengIS && !daojushiyong.Iscitie && !daojushiyong.IsShled) {
				if (daojushiyong.JDnum > 0) Tap("jingdeng", "golden light");
				else if (daojushiyong.CTnum > 0) Tap("citie", "magnet");
				else if (daojushiyong.sheldnum > 0) Tap("sheld", "shield");
			}
			Player.Frame();
			if (frame % 90 == 0) Step("drive");
		}
		Input.acceleration = Vector3.zero;
		if (Levels.current == "race") Tap("stopshow", "pause");
	}

	public static void Main() {
		Engine.logPath = "player.log";
		Player.Boot("PlayerPrefs.txt");
		UnityEngine.Random.seed = 8; // the same road and traffic each run
		Player.Frame();
		Step("start");
		Tap("music", "music off");
		Tap("music", "music on");
		Tap("help", "help");
		Tap("back", "back");
		Tap("exitUI", "exit dialog");
		Tap("appquitquxiao", "exit cancelled");
		Tap("main", "start game");
		GameObject.Find("center").transform.Rotate(new Vector3(0, 72, 0));
		Player.Run(0.2f);
		Step("turn");
		Tap("buy2", "buy car 2");
		Tap("go2", "go");
		while (Levels.current == "car select") Player.Frame();
		Step("loading");
		Player.Run(0.1f);
		Step("race");
		Race();
		Player.Run(0.2f);
		Step(Levels.current);
		// After a game over, the path under gameover picks that panel's button over the race's one
		// of the same name.
		Tap(Levels.current == "race" ? "stopfanhuimain" : "gameover/stopfanhuimain", "main menu");
		Tap("chengjiu", "achievements");
		Tap("back", "back");
	}
}
