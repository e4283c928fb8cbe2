/*
 * Ends races and reads the achievements screen: a crash ends the race and pays half the distance,
 * badges show by saved distance and owned cars and pay only once, and what one boot saves to a
 * prefs file is read back by the next boot from the same file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest {
	[Fact]
	public void RunningOutOfGoldsEndsTheRaceAndPaysHalfTheDistance() {
		// 100 already driven, so the saved total afterwards must be 100 plus this run's distance.
		PlayerPrefs.SetFloat("leijijuli", 100);
		GameObject car = StartRace();
		Player.Run(3.2f);
		// One unit under an npc puts the car inside Player.Touch's box (1.5 across, 2.5 along, 2
		// high), so the next frame sends the car OnCollisionEnter.
		car.transform.position = GameObject.FindWithTag("npc").transform.position - new Vector3(0, 1, 0);
		Player.Run(0.2f);
		Assert.Equal("game over", Levels.current);
		Assert.False(GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled);
		Assert.Contains("com.th.speedracing.StreetRacing.MainActivity.setupAds", AndroidJavaClass.calls);
		float distance = UIvalue.distancevalue;
		Assert.Equal(100 + distance, PlayerPrefs.GetFloat("leijijuli"));
		Assert.Equal(Mathf.Round(distance) + "m", Text("gameover/distance"));
		Assert.Equal(Data.times, Text("gameover/time"));
		// Distance is truncated before halving: 123.7 metres gives 61 coins, a label of 61 and a
		// balance of 5061.
		Assert.Equal(((int)distance / 2).ToString(), Text("gameover/gold"));
		Assert.Equal(5000 + (int)distance / 2, Data.defen);
		Assert.Equal(Data.defen, PlayerPrefs.GetInt("sorce"));
		Assert.Equal(0.6f, Data.GetComponent<AudioSource>().volume);
		Tap("gameover/restart");
		Player.Run(0.2f);
		Assert.Equal("race", Levels.current);
		Assert.Null(GameObject.Find("gameover"));
	}

	[Fact]
	public void BadgesShowOnceEarnedAndPayOnce() {
		// With 25000 metres and two cars owned, the 10000, 20000 and anycar badges show; 50000,
		// 5000000 and threecars stay hidden.
		PlayerPrefs.SetFloat("maxdistance", 25000);
		PlayerPrefs.SetInt("zhuangtai2", 1);
		PlayerPrefs.SetInt("zhuangtai4", 1);
		Player.Frame();
		Tap("chengjiu");
		Player.Run(0.1f);
		Assert.Equal(new[] { true, true, false, false, true, false }, new[] { "10000", "20000", "50000", "5000000", "anycar", "threecars" }.Select(b => GameObject.Find(b) != null));
		Assert.True(GameObject.Find("20000").GetComponent<TweenColor>().enabled);
		// A hidden badge isn't found, and UICamera.Tap returns false for a null target.
		Assert.False(UICamera.Tap(GameObject.Find("UI Root (3D)/50000")));
		Tap("10000");
		Tap("anycar");
		// The 10000 badge pays 500 and anycar 2000, each saved as 1 under its own name.
		Assert.Equal(5000 + 500 + 2000, Data.defen);
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("10000"), PlayerPrefs.GetInt("anycar") });
		Player.Frame();
		// A paid badge can't be tapped again, its tween starts from red 55, and the balance stays
		// at 7500.
		Assert.False(UICamera.Tap(GameObject.Find("10000")));
		Assert.Equal(55, GameObject.Find("10000").GetComponent<TweenColor>().from.r);
		Assert.Equal(7500, Data.defen);
	}

	[Fact]
	public void CarBadgesStayOnceMoreCarsAreOwned() {
		// With all four other cars owned, threecars shows too and anycar still pays its 2000.
		foreach (string car in new[] { "zhuangtai2", "zhuangtai3", "zhuangtai4", "zhuangtai5" }) PlayerPrefs.SetInt(car, 1);
		Player.Frame();
		Tap("chengjiu");
		Player.Run(0.1f);
		Assert.NotNull(GameObject.Find("threecars"));
		Tap("anycar");
		Assert.Equal(5000 + 2000, Data.defen);
	}

	[Fact]
	public void ASecondRunStartsWithWhatTheFirstSaved() {
		// A unique temporary path makes the two boots share one prefs file; it is deleted before
		// the assertions so a failure still removes it.
		string file = Path.Combine(Path.GetTempPath(), "PlayerPrefs-" + System.Guid.NewGuid() + ".txt");
		Player.Boot(file);
		EnterCarSelect();
		// The same 72 degree turn as Turn in CarSelectTests, then frames so car2 is chosen before
		// buy2 is tapped.
		GameObject.Find("center").transform.Rotate(new Vector3(0, 72, 0));
		Player.Run(0.1f);
		Tap("buy2");
		Player.Boot(file);
		Player.Frame();
		File.Delete(file);
		Assert.Equal(new[] { 4000, 1 }, new[] { Data.defen, Data.zhuangtai2 });
	}
}
