using Math = System.Math;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The Unity player's part: starts the game, runs frames, passes taps on and tells what the screen shows.
public static class Player {
	public const float FrameSeconds = 1f / 30;

	// Loads the main menu; its scripts start with the next frame.
	public static void Boot(string prefsPath) {
		Engine.Reset();
		touched.Clear();
		Levels.Fill();
		PlayerPrefs.path = prefsPath;
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel(0);
		Frame();
	}

	public static void Frame() {
		Contacts();
		Engine.Frame(FrameSeconds);
	}

	static readonly HashSet<(GameObject, Collider)> touched = new HashSet<(GameObject, Collider)>();

	// What the physics engine would report, once a pair: the car runs into traffic and through coins
	// and boxes; clean, behind it, sweeps the road's width for the coins it left.
	static void Contacts() {
		GameObject car = GameObject.FindWithTag("players");
		if (car == null) return;
		Touch(car, 1.5f);
		foreach (clean sweeper in Object.FindObjectsOfType<clean>()) Touch(sweeper.gameObject, 10);
	}

	static void Touch(GameObject body, float halfWidth) {
		foreach (Collider other in Object.FindObjectsOfType<Collider>()) {
			if (!other.enabled || (other.tag != "gold" && other.tag != "baoxiang" && other.tag != "npc")) continue;
			Vector3 d = other.transform.position - body.transform.position;
			if (Math.Abs(d.x) > halfWidth || Math.Abs(d.z) > 2.5f || Math.Abs(d.y) > 2 || !touched.Add((body, other))) continue;
			if (other.tag == "npc") body.SendMessage("OnCollisionEnter", new Collision(other));
			else body.SendMessage("OnTriggerEnter", other);
		}
	}

	public static void Run(float seconds) {
		for (float t = 0; t < seconds && !Engine.quit; t += FrameSeconds) Frame();
	}

	// A tap on the object at that path, then the frame that answers it; false when nothing was touched.
	public static bool Tap(string path) {
		bool touched = UICamera.Tap(GameObject.Find(path));
		Frame();
		return touched;
	}

	public static string Screen() {
		GameObject data = GameObject.Find("globalData(Clone)");
		string coins = data == null ? "" : " coins " + data.GetComponent<globalvalue>().defen;
		string labels = string.Concat(Object.FindObjectsOfType<UILabel>().Where(l => l.enabled).Select(l => " " + l.name + "=" + l.text));
		string sprites = string.Concat(Object.FindObjectsOfType<UISprite>().Where(s => s.spriteName != null).Select(s => " " + s.name + "=" + s.spriteName));
		string buttons = string.Join(" ", Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled && b.tag == "Untagged" && b.GetComponent<MonoBehaviour>() != null).Select(b => b.name));
		return "[" + Levels.current + "]" + coins + labels + sprites + " | buttons: " + buttons;
	}
}
