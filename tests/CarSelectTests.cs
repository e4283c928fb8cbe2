/*
 * Drives the car select screen from the main menu: Turn spins the turntable a fifth of a circle,
 * and taps on buy and go buttons are checked against rayhitselect's chosen car, the shown panel,
 * the coin balance, the saved prefs, the delayed race load and the race's countdown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CarSelectTests : GameTest {
	static Transform Turntable { get { return GameObject.Find("center").transform; } }

	/// <summary>
	/// Five turns make a full circle, so from car1 four turns reach car5, and two more (432 degrees
	/// in all, the same as 72) come back round to car2, as TooFewCoinsBuyNothing relies on.
	/// </summary>
	static void Turn() {
		Turntable.Rotate(new Vector3(0, 72, 0));
		Player.Frame();
		Player.Frame();
	}

	static bool Shown(string path) { return GameObject.Find(path) != null; }

	[Fact]
	public void TheCarInFrontOfTheRayIsChosenWithItsPanel() {
		EnterCarSelect();
		Assert.Equal("car1", rayhitselect.selectedcar.name);
		Assert.Equal(1, rayhitselect.carsnum);
		Turn();
		Assert.Equal("car2", rayhitselect.selectedcar.name);
		Assert.Equal(2, rayhitselect.carsnum);
		Assert.Equal(new[] { false, true, false, false, false }, Enumerable.Range(1, 5).Select(i => Shown("carpanel" + i)));
	}

	[Fact]
	public void BuyingTakesThePriceAndShowsTheGoButton() {
		EnterCarSelect();
		Assert.Equal("5000", GameObject.Find("coins").GetComponent<UILabel>().text);
		// The first car is owned from the start, so its go button shows; car2 shows a lock and a
		// buy button instead.
		Assert.True(Shown("go1"));
		Turn();
		Assert.False(Shown("go2"));
		Assert.True(Shown("lock2"));
		Tap("buy2");
		// 5000 less car2's price leaves 4000, and the same 4000 is written to sorce with
		// zhuangtai2 set to 1.
		Assert.Equal(4000, Data.defen);
		Assert.Equal(new[] { 4000, 1 }, new[] { PlayerPrefs.GetInt("sorce"), PlayerPrefs.GetInt("zhuangtai2") });
		// go2 is asserted only after one more frame, not in the frame that answered the tap.
		Player.Frame();
		Assert.True(Shown("go2"));
		Assert.False(Shown("lock2") || Shown("buy2"));
	}

	[Fact]
	public void TooFewCoinsBuyNothing() {
		EnterCarSelect();
		for (int i = 0; i < 4; i++) Turn();
		// Buying car5 takes the whole 5000, so with 0 left the later tap on buy2 changes nothing
		// and its button stays.
		Tap("buy5");
		Assert.Equal(0, Data.defen);
		Turn();
		Turn();
		Tap("buy2");
		Assert.Equal(0, Data.zhuangtai2);
		Assert.True(Shown("buy2"));
	}

	[Fact]
	public void GoButtonWaitsThenLoadsTheRaceWithTheChosenCar() {
		EnterCarSelect();
		Tap("go1");
		Assert.NotNull(GameObject.Find("fire(Clone)"));
		// The race load is bracketed between 1.3 and 1.5 seconds of frames after the go tap: still
		// car select at the first check, loading at the second.
		Player.Run(1.3f);
		Assert.Equal("car select", Levels.current);
		Player.Run(0.2f);
		Assert.Equal("loading", Levels.current);
		Assert.Equal("car1", Data.Selectcarend.name);
		Assert.Equal(0, Data.GetComponent<AudioSource>().volume);
		// While loading, the chosen car is kept on globalData, the music volume is 0 and
		// Asyloading is 2; one more frame reaches the race.
		Assert.Equal(2, globalvalue.Asyloading);
		Player.Frame();
		Assert.Equal("race", Levels.current);
	}

	[Fact]
	public void RaceStartsWithTheCarLivesAndCountdown() {
		EnterCarSelect();
		Tap("go1");
		Player.Run(1.5f);
		Player.Frame();
		Player.Frame();
		GameObject car = GameObject.FindWithTag("players");
		Assert.Equal("car1(Clone)", car.name);
		// The spawned car sits within 0.001 of its start point.
		Assert.True(Vector3.Distance(new Vector3(0, -0.01f, -477.509f), car.transform.position) < 0.001f);
		Assert.Equal(2, carshuxing.lifes);
		var shown = new List<string>();
		var hidden = new Dictionary<string, float>();
		foreach (string n in new[] { "3", "2", "1", "go" }) hidden[n] = -1;
		// hidden starts at -1 for each label; when the label first shows, its value becomes that
		// moment's Time.time, and when it goes, the time shown is stored negated. Shown at 2.0 and
		// gone at 3.0 gives -1.0, which passes 0.9 to 1.1; a label that never goes keeps a
		// positive time and fails. 150 frames cover 5 seconds.
		for (int frame = 0; frame < 150; frame++) {
			foreach (string n in hidden.Keys.ToList()) {
				if (Shown("UI Root (3D)/Camera/" + n) && !shown.Contains(n)) { shown.Add(n); hidden[n] = Time.time; }
				else if (!Shown("UI Root (3D)/Camera/" + n) && shown.Contains(n) && hidden[n] > 0) hidden[n] = -(Time.time - hidden[n]);
			}
			Player.Frame();
		}
		Assert.Equal(new[] { "3", "2", "1", "go" }, shown);
		Assert.All(hidden.Values, seconds => Assert.InRange(-seconds, 0.9f, 1.1f));
	}
}
