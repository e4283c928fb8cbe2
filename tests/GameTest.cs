using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's world is one static world, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world, empty PlayerPrefs and the scripts' statics as first loaded,
// with the main menu loaded on Android; no script may throw.
public abstract class GameTest : IDisposable {
	/// <summary>
	/// Taken once when the class loads, before any test writes a static; only assignable fields are
	/// kept.
	/// </summary>
	static readonly List<(FieldInfo field, object value)> statics = typeof(globalvalue).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToList();

	protected GameTest() {
		// Statics are restored before Boot, so booting sees them as first loaded.
		foreach (var (field, value) in statics) field.SetValue(null, value);
		Player.Boot(null);
		// A fixed seed makes traffic and box rolls repeat from run to run.
		UnityEngine.Random.seed = 1;
	}

	/// <summary>
	/// Any error the engine logged during the test fails it here.
	/// </summary>
	public void Dispose() { Assert.Empty(Engine.errors); }

	/// <summary>
	/// The one global data object; returning to the menu must not make a second.
	/// </summary>
	protected static globalvalue Data { get { return GameObject.Find("globalData(Clone)").GetComponent<globalvalue>(); } }

	protected static void Tap(string path) { Assert.True(Player.Tap(path), path + " not touched"); }

	protected static void EnterCarSelect() {
		Player.Frame();
		Tap("main");
		Player.Run(0.2f);
	}

	// From the menu through car select's first go button to the race's first frames; the player's car.
	protected static GameObject StartRace() {
		EnterCarSelect();
		Tap("go1");
		Player.Run(1.7f);
		return GameObject.FindWithTag("players");
	}

	// The race's own parts that the tests look at.
	protected static PlayercarRun Run { get { return GameObject.FindWithTag("players").GetComponent<PlayercarRun>(); } }
	protected static soundcontrol Sounds { get { return GameObject.FindWithTag("audio1").GetComponent<soundcontrol>(); } }
	protected static mapmanger Map { get { return GameObject.Find("UI Root (3D)").GetComponent<mapmanger>(); } }
	protected static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
}
