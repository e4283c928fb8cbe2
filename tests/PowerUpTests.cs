/*
 * Checks treasure boxes and the power-ups they give: boxes past a set distance that spin and come
 * back while the sky changes, the roll that picks golden light, shield or magnet, and the buttons
 * that spend one of each while golds last.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests : GameTest {
	[Fact]
	public void TreasureBoxesComePastAThousandMetresAndSpinWhileTheSkyChanges() {
		GameObject car = StartRace();
		// At 600 metres a box comes 150 ahead of the car, compared to the nearest metre.
		car.transform.position = new Vector3(50, 0, 600);
		Player.Run(1);
		GameObject box = GameObject.FindWithTag("baoxiang");
		Assert.Equal(car.transform.position.z + 150, box.transform.position.z, 0);
		Quaternion turn = box.GetComponent<baoxiang>().box.transform.rotation;
		Player.Frame();
		Assert.NotEqual(turn.z, box.GetComponent<baoxiang>().box.transform.rotation.z);
		Player.Run(20);
		Assert.True(box != GameObject.FindWithTag("baoxiang") && GameObject.FindWithTag("baoxiang") != null);
		// After 24 seconds in all a new box has replaced the first, and the skybox is no longer
		// sky1.
		Player.Run(4);
		Assert.NotEqual("sky1", RenderSettings.skybox.name);
	}

	[Fact]
	public void BoxesGiveGoldenLightShieldOrMagnetByTheRoll() {
		GameObject car = StartRace();
		Player.Run(3.2f);
		int[] expected = new int[3];
		// The seed is set twice so the test's draw and the box's draw get the same first number. A
		// roll of 1 to 30 counts golden light, 31 to 60 shield and 61 to 100 magnet: 45 adds to
		// sheldnum. A box placed on the car is taken in the next frame.
		for (int seed = 0; seed < 10; seed++) {
			UnityEngine.Random.seed = seed;
			int roll = UnityEngine.Random.Range(1, 101);
			expected[roll <= 30 ? 0 : roll <= 60 ? 1 : 2]++;
			UnityEngine.Random.seed = seed;
			Object.Instantiate(Map.baoxiang, car.transform.position, Quaternion.identity);
			Player.Frame();
		}
		Assert.Null(GameObject.FindWithTag("baoxiang"));
		Assert.All(expected, count => Assert.True(count > 0));
		Assert.Equal(expected, new[] { daojushiyong.JDnum, daojushiyong.sheldnum, daojushiyong.CTnum });
		// Only golden light and magnet counts are asserted in prefs; a shield shows the gotsheld
		// panel.
		Assert.Equal(new[] { expected[0], expected[2] }, new[] { PlayerPrefs.GetInt("jindengnum"), PlayerPrefs.GetInt("CTnum") });
		Assert.NotNull(GameObject.Find("UI Root (3D)/Camera/Panel/gotsheld(Clone)"));
	}

	[Fact]
	public void PowerUpButtonsSpendOneWhileGoldsLast() {
		PlayerPrefs.SetInt("jindengnum", 1);
		PlayerPrefs.SetInt("CTnum", 1);
		PlayerPrefs.SetInt("SheldNum", 1);
		GameObject car = StartRace();
		Player.Run(3.2f);
		Tap("jingdeng");
		// With golds at their start value the golden light button does nothing; at 1000 all three
		// spend one each.
		Assert.False(daojushiyong.jindengIS);
		PlayercarRun.golds = 1000;
		Tap("jingdeng");
		Tap("citie");
		Tap("sheld");
		Assert.True(daojushiyong.jindengIS && daojushiyong.Iscitie && daojushiyong.IsShled && Sounds.alarm.isPlaying);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { PlayerPrefs.GetInt("jindengnum"), PlayerPrefs.GetInt("CTnum"), PlayerPrefs.GetInt("SheldNum") });
		Assert.Equal("0", Text("UI Root (3D)/Camera/sheldnum"));
		Assert.NotNull(GameObject.Find(car.name + "/shield(Clone)"));
		Assert.True(GameObject.Find("jindeng").GetComponent<UISpriteAnimation>().enabled && Run.effect[6].activeSelf);
		GameObject npc = GameObject.FindGameObjectsWithTag("npc")[1];
		float x = npc.transform.position.x;
		Player.Run(1);
		// With the magnet on, an npc moves at least 0.9 further from the middle in a second, and
		// coins leave their road piece to tween away.
		Assert.True(System.Math.Abs(npc.transform.position.x) > System.Math.Abs(x) + 0.9f);
		GameObject coin = GameObject.FindWithTag("gold");
		Assert.True(coin.transform.parent == null && coin.GetComponent<TweenPosition>().enabled);
		// After about a second the golden light's mask has fallen to between 0.8 and 0.9.
		Assert.InRange(GameObject.Find("jindengmask").GetComponent<UISprite>().fillAmount, 0.8f, 0.9f);
		car.transform.position = npc.transform.position - new Vector3(0, 1, 0);
		Player.Run(1);
		Assert.True(Sounds.coll.isPlaying);
		// A crash under the shield plays the crash sound but costs no golds.
		Assert.Equal(1000, PlayercarRun.golds);
		Player.Run(3.2f);
		// The shield ends within about 4.2 seconds and the light and magnet within about 8.2, with
		// the alarm stopped.
		Assert.False(daojushiyong.IsShled);
		Assert.True(daojushiyong.jindengIS);
		Player.Run(4);
		Assert.False(daojushiyong.jindengIS || daojushiyong.Iscitie || Sounds.alarm.isPlaying);
	}
}
