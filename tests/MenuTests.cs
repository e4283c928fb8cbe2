/*
 * Checks the main menu: first-run coins and a single globalData, saved progress read back, buttons
 * that load their levels, the exit dialog and its quit, the ad and billing builds' calls, and the
 * music toggle. Ad builds the full member names that AndroidJavaClass records in calls and looks
 * up in statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void FirstRunStartsWith5000CoinsAndOneGlobalData() {
		// With empty prefs the first frame sets 5000 coins and saves them; going to help and back
		// must not add a second globalvalue.
		Player.Frame();
		Assert.Equal(5000, Data.defen);
		Assert.Equal(5000, PlayerPrefs.GetInt("sorce"));
		Tap("help");
		Tap("back");
		Player.Frame();
		Assert.Single(Object.FindObjectsOfType<globalvalue>());
	}

	[Fact]
	public void SavedProgressIsLoaded() {
		PlayerPrefs.SetInt("sorce", 1234);
		PlayerPrefs.SetInt("zhuangtai3", 1);
		PlayerPrefs.SetFloat("leijijuli", 700);
		PlayerPrefs.SetFloat("maxdistance", 300);
		Player.Frame();
		// 1234f makes this a float array, so the saved ints are compared as floats.
		Assert.Equal(new[] { 1234f, 1, 700, 300 }, new[] { Data.defen, Data.zhuangtai3, Data.leijidistance, Data.Maxdistance });
	}

	[Fact]
	public void MenuButtonsLoadTheirLevels() {
		Player.Frame();
		Tap("main");
		// The main button loads the loading level at once; car select follows in the next frame,
		// during which the loading icon turns.
		Assert.Equal("loading", Levels.current);
		Transform icon = GameObject.Find("loadingicon").transform;
		Player.Frame();
		Assert.NotEqual(0, icon.rotation.y);
		Assert.Equal("car select", Levels.current);
		Tap("back");
		Assert.Equal("main menu", Levels.current);
		Player.Frame();
		Tap("help");
		Assert.Equal("help", Levels.current);
		Tap("back");
		Player.Frame();
		Tap("chengjiu");
		Assert.Equal("achievements", Levels.current);
	}

	[Fact]
	public void ExitDialogOpensOnceClosesAndQuitsOnlyWhenTheActivityShows() {
		Player.Frame();
		Tap("exitUI");
		Tap("exitUI");
		// A second tap on exitUI opens no second dialog, and opening it asks for the over ad.
		Assert.Single(Object.FindObjectsOfType<exitload>());
		Assert.NotNull(GameObject.Find("UI Root (3D)/Panel1/exit(Clone)"));
		Assert.Contains(Ad("setupAdsover"), AndroidJavaClass.calls);
		Tap("appquitenter");
		Player.Frame();
		// Confirming quits only once the isshow static reads true, and only on a frame after that.
		Assert.False(Engine.quit);
		Tap("appquitquxiao");
		Assert.Null(GameObject.Find("exit(Clone)"));
		Tap("exitUI");
		AndroidJavaClass.statics[Ad("isshow")] = true;
		Player.Frame();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BillingBuildQuitsAtOnceAndShowsNoAds() {
		// isyidongjifei is set on globalData before the menu's first frame runs.
		GameObject.Find("chushi").GetComponent<chushi>().glv.GetComponent<globalvalue>().isyidongjifei = true;
		Player.Frame();
		Tap("moregames");
		Tap("exitUI");
		Assert.DoesNotContain(AndroidJavaClass.calls, c => c.EndsWith("setupAds") || c.EndsWith("setupAds1"));
		// In this build confirming the exit quits within the tap itself, with no frame in between.
		Assert.True(UICamera.Tap(GameObject.Find("appquitenter")) && Engine.quit);
	}

	[Fact]
	public void AdBuildShowsAdsAtStartAndFromMoreGames() {
		Player.Frame();
		// The first menu frame makes exactly these two ad calls, in this order.
		Assert.Equal(new[] { Ad("setupAds"), Ad("setupAds1") }, AndroidJavaClass.calls);
		Tap("moregames");
		Assert.Equal(Ad("setupAds"), AndroidJavaClass.calls.Last());
	}

	[Fact]
	public void MusicButtonFlipsTheMusicAndItsSprite() {
		Player.Frame();
		AudioSource music = Data.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Tap("music");
		Assert.False(globalvalue.ISmusic);
		// Each tap flips ISmusic, the button's sprite name and whether the music plays.
		Assert.Equal("musicoff", GameObject.Find("music").GetComponent<UISprite>().spriteName);
		Assert.False(music.isPlaying);
		Tap("music");
		Assert.Equal("musicon", GameObject.Find("music").GetComponent<UISprite>().spriteName);
		Assert.True(music.isPlaying);
	}

	static string Ad(string member) { return "com.th.speedracing.StreetRacing.MainActivity." + member; }
}
