/*
 * Reads the race's heads-up display and its menus: time, distance, golds, speed, lives and the
 * rush and rpm bars, then pause with resume, help, restart and leave, the in-race exit dialog, and
 * muting. Statics such as UIvalue.npccars and PlayercarRun.golds are set directly, and one frame
 * lets the labels pick them up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest {
	static bool Shown(string path) { return GameObject.Find(path) != null; }
	static float Fill(string name) { return GameObject.Find(name).GetComponent<UISprite>().fillAmount; }

	[Fact]
	public void HudShowsTimeDistanceGoldsSpeedLivesAndBars() {
		GameObject car = StartRace();
		Player.Run(5);
		UIvalue.npccars = 10;
		PlayercarRun.golds = 60;
		Player.Frame();
		// Time reads as minutes, an apostrophe, seconds and s, such as 0'8s.
		Assert.Matches("^0'[0-9]+s$", Text("UI Root (3D)/Camera/time"));
		Assert.Equal(Mathf.Round(UIvalue.distancevalue).ToString(), Text("UI Root (3D)/Camera/distance"));
		Assert.True(UIvalue.distancevalue > 50);
		// On a first run the best distance saved equals the current one.
		Assert.Equal(UIvalue.distancevalue, PlayerPrefs.GetFloat("maxdistance"));
		Assert.Equal("60", Text("UI Root (3D)/Camera/golds"));
		// The speed label is allowed 2 either way of the car's forward velocity.
		Assert.InRange(float.Parse(Text("UI Root (3D)/Camera/speed")), car.rigidbody.velocity.z - 2, car.rigidbody.velocity.z + 2);
		Assert.Equal("2", Text("UI Root (3D)/Camera/lifes"));
		// 10 cars passed fill the rush bar to 0.2, a fifth of the 50 that
		// CarsPassedBesideAreCountedAndFiftyStartTheRush needs for the rush.
		Assert.Equal(0.2f, Fill("rush"));
		// Both rpm bars fill to about wheelrpm over 1600: 800 rpm gives 0.5, within 0.05.
		Assert.InRange(Fill("leftrpm"), PlayercarRun.wheelrpm / 1600 - 0.05f, PlayercarRun.wheelrpm / 1600 + 0.05f);
		Assert.Equal(Fill("leftrpm"), Fill("rightrpm"));
		Assert.False(GameObject.Find("flame").GetComponent<UISprite>().enabled);
		// The flame sprite is off at 10 cars and on at 50.
		UIvalue.npccars = 50;
		Player.Frame();
		Assert.True(GameObject.Find("flame").GetComponent<UISprite>().enabled);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeHelpRestartOrLeave() {
		StartRace();
		Tap("stopshow");
		// Pausing stops time and asks for the over ad as its last call; resuming sets timeScale
		// back to 1.
		Assert.True(Shown("stop") && Time.timeScale == 0);
		Assert.Equal("com.th.speedracing.StreetRacing.MainActivity.setupAdsover", AndroidJavaClass.calls.Last());
		Tap("fanhuiyouxi");
		Assert.False(Shown("stop"));
		Assert.Equal(1, Time.timeScale);
		Tap("stopshow");
		Tap("playinghelp");
		// Help swaps the play camera for the help camera with time still stopped; helpback swaps
		// them back.
		Assert.True(Shown("helpcamera") && !Shown("playcamera") && Time.timeScale == 0);
		Tap("helpback");
		Assert.True(Shown("playcamera") && !Shown("helpcamera"));
		Tap("restart");
		// Restart goes through loading and back to the race with the same car.
		Assert.Equal("loading", Levels.current);
		Player.Run(0.2f);
		Assert.Equal("race", Levels.current);
		Assert.Equal("car1(Clone)", GameObject.FindWithTag("players").name);
		Player.Frame();
		Tap("stopshow");
		Tap("stopfanhuimain");
		Assert.Equal("main menu", Levels.current);
	}

	[Fact]
	public void ExitDialogInTheRaceOpensOnce() {
		StartRace();
		// Two taps on the exit button leave a single exitload and a single exit2 dialog.
		Tap("gammingAPPquit");
		Tap("gammingAPPquit");
		Assert.Single(Object.FindObjectsOfType<exitload>());
		Assert.NotNull(GameObject.Find("UI Root (3D)/Camera/Panel/exit2(Clone)"));
		Tap("appquitquxiao");
		Assert.Null(GameObject.Find("exit2(Clone)"));
	}

	[Fact]
	public void MusicOffMutesTheCarAndTheRaceSounds() {
		Player.Frame();
		// The music is turned off in the menu, before the race starts.
		Tap("music");
		GameObject car = StartRace();
		Assert.False(car.GetComponent<AudioSource>().enabled);
		Assert.All(GameObject.Find("Camera/audio").GetComponents(typeof(AudioSource)), a => Assert.False(((AudioSource)a).enabled));
		// Setting ISmusic back and running one frame turns the car's and the race's audio sources
		// back on.
		globalvalue.ISmusic = true;
		Player.Frame();
		Assert.True(car.GetComponent<AudioSource>().enabled);
		Assert.All(GameObject.Find("Camera/audio").GetComponents(typeof(AudioSource)), a => Assert.True(((AudioSource)a).enabled));
	}
}
