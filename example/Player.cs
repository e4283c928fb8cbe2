using System.Linq;
using UnityEngine;

// The Unity player's part: starts the game, runs frames, passes taps on and tells what the screen shows.
public static class Player {
	public const float FrameSeconds = 1f / 30;

	// Loads the main menu; its scripts start with the next frame.
	public static void Boot(string prefsPath) {
		Engine.Reset();
		Levels.Fill();
		PlayerPrefs.path = prefsPath;
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel(0);
		Frame();
	}

	public static void Frame() { Engine.Frame(FrameSeconds); }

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
		string buttons = string.Join(" ", Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled && b.GetComponent<MonoBehaviour>() != null).Select(b => b.name));
		return "[" + Levels.current + "]" + coins + labels + sprites + " | buttons: " + buttons;
	}
}
