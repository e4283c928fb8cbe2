/*
 * Drives races: speed and the following camera, steering by tilt or keys, boost, brake and jump,
 * coins taken by the car or swept by clean, crashes, traffic added with each road piece, cars
 * passed that start the rush, and road pieces added ahead and dropped behind. Cars and coins are
 * moved by hand so Player.Touch finds the contacts wanted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest {
	[Fact]
	public void CarSpeedsUpByItselfAndTheCameraFollows() {
		GameObject car = StartRace();
		Player.Run(2.5f);
		// During the first 2.5 seconds of the race the car doesn't move.
		Assert.Equal(0, car.rigidbody.velocity.z);
		Player.Run(4);
		Assert.Equal(40, PlayercarRun.forcedrag);
		Assert.InRange(car.rigidbody.velocity.z, 35, 45);
		Assert.InRange(car.GetComponent<AudioSource>().pitch, 0.85f, 1.3f);
		Transform view = GameObject.FindWithTag("MainCamera").transform;
		// Once up to speed, forcedrag is 40, the speed 35 to 45, and the camera 7 to 10 behind.
		Assert.InRange(car.transform.position.z - view.position.z, 7, 10);
	}

	[Fact]
	public void TiltOrKeysTurnTheCarWithBrakeSoundAndTrails() {
		GameObject car = StartRace();
		Player.Run(3.2f);
		PlayercarRun.golds = 100;
		Player.Run(0.1f);
		Assert.False(Run.TRbrake1.enabled);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Player.Run(0.1f);
		// forward.x is the sine of the car's turn: 0.5 tilt turns about 15 degrees, so forward.x
		// is near 0.259, and the key axis at -1 turns 30 degrees the other way, -0.5.
		Assert.InRange(car.transform.forward.x, 0.25f, 0.27f);
		Assert.True(Sounds.breakcar.isPlaying && Run.TRbrake1.enabled && Run.TRbrake2.enabled);
		Input.acceleration = Vector3.zero;
		Player.Run(0.1f);
		Assert.False(Sounds.breakcar.isPlaying || Run.TRbrake1.enabled);
		Run.keytest = true;
		Input.axes["Horizontal"] = -1;
		Player.Run(0.1f);
		Assert.InRange(car.transform.forward.x, -0.51f, -0.49f);
		Assert.True(Sounds.breakcar.isPlaying);
	}

	[Fact]
	public void BoostBrakeAndJumpWhileHeld() {
		GameObject car = StartRace();
		Player.Run(3.2f);
		float speed = car.rigidbody.velocity.z;
		// UICamera.Press sends OnPress at once, so the 5 added to the speed is seen with no frame
		// run.
		Assert.True(UICamera.Press(GameObject.Find("UP"), true));
		Assert.Equal(speed + 5, car.rigidbody.velocity.z, 3);
		Assert.Equal(60, PlayercarRun.forcedrag);
		Assert.NotNull(GameObject.Find("UP/jiasu"));
		Assert.Equal(1, Run.effect[0].GetComponent<ParticleEmitter>().minEnergy);
		UICamera.Press(GameObject.Find("UP"), false);
		Assert.Equal(40, PlayercarRun.forcedrag);
		Assert.Null(GameObject.Find("UP/jiasu"));
		Assert.Equal(0.2f, Run.effect[2].GetComponent<ParticleEmitter>().maxEnergy);
		UICamera.Press(GameObject.Find("Down"), true);
		// Holding Down puts 100 brake torque on both rear wheels, and letting go sets it back to
		// 0.
		Assert.Equal(new[] { 100f, 100f }, new[] { Run.wheelRR.brakeTorque, Run.wheelRL.brakeTorque });
		Assert.True(Run.TRbrake1.enabled && Sounds.breakcar.isPlaying);
		UICamera.Press(GameObject.Find("Down"), false);
		Assert.Equal(0, Run.wheelRL.brakeTorque);
		Assert.False(Run.TRbrake2.enabled || Sounds.breakcar.isPlaying);
		// Holding Space gives the car upward velocity in one frame.
		Input.keys.Add(KeyCode.Space);
		Player.Frame();
		Assert.True(car.rigidbody.velocity.y > 0);
	}

	[Fact]
	public void CoinsAreTakenByTheCarOrSweptByClean() {
		GameObject car = StartRace();
		Player.Run(3.2f);
		GameObject[] coins = GameObject.FindGameObjectsWithTag("gold");
		car.transform.position = coins[0].transform.position;
		Player.Frame();
		// Each coin the car takes is worth 20 golds.
		Assert.Equal(20, PlayercarRun.golds);
		Assert.True(Sounds.gold.isPlaying);
		// Unity's == on a destroyed object gives true against null.
		Assert.True(coins[0] == null);
		GameObject icon = GameObject.Find("UI Root (3D)/Camera/Panel/goldicon(Clone)");
		Assert.Equal("(-0.2, 0.9, 0.0)", icon.GetComponent<TweenPosition>().to.ToString());
		// 5 to the side and 10 ahead leaves coins[5] outside the car's box (1.5 across, 2.5
		// along), so only a clean sweeper can take it, and golds stay at 20.
		car.transform.position = coins[5].transform.position + new Vector3(5, 0, 10);
		Player.Frame();
		Assert.True(coins[5] == null);
		Assert.Equal(20, PlayercarRun.golds);
		Player.Run(2.1f);
		Assert.True(icon == null);
		// The gold icon is gone within 2.1 seconds; a goldlight has come and is gone within 2
		// more.
		Assert.NotNull(GameObject.Find("goldlight(Clone)"));
		Player.Run(2);
		Assert.Null(GameObject.Find("goldlight(Clone)"));
	}

	[Fact]
	public void TrafficComesAheadAndACrashCostsGoldsAndShakesTheCamera() {
		GameObject car = StartRace();
		GameObject[] npcs = GameObject.FindGameObjectsWithTag("npc");
		Assert.Equal(3, npcs.Length);
		// Three npc cars start 250 ahead of the player's car.
		Assert.All(npcs, npc => Assert.Equal(car.transform.position.z + 250, npc.transform.position.z, 3));
		Player.Run(3.2f);
		PlayercarRun.golds = 1000;
		car.transform.position = npcs[0].transform.position - new Vector3(0, 1, 0);
		Player.Frame();
		// A hit npc loses its mesh and wheel colliders, so it can't be hit again.
		Assert.True(npcs[0].GetComponentInChildren<MeshCollider>() == null && npcs[0].GetComponentInChildren<WheelCollider>() == null);
		Assert.True(Sounds.coll.isPlaying);
		Camera view = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		Assert.NotEqual(0, view.projectionMatrix.m01);
		Player.Run(1.2f);
		// The crash costs 480 of 1000 golds, and the camera's shake leaves the projection by 1.2
		// seconds.
		Assert.Equal(520, PlayercarRun.golds);
		Assert.Equal(0, view.projectionMatrix.m01);
	}

	[Fact]
	public void MoreTrafficWithEachRoadPieceWhileGoldsLast() {
		GameObject car = StartRace();
		car.transform.position = new Vector3(50, 0, -440);
		PlayercarRun.golds = 100;
		Player.Run(0.5f);
		// The first road piece brings a fourth npc; the next four pieces bring two more.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("npc").Length);
		for (int i = 0; i < 4; i++) {
			car.transform.position = GameObject.FindWithTag("instantiatepoint").transform.position + new Vector3(50, 0, 0);
			Player.Run(0.5f);
		}
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("npc").Length);
	}

	[Fact]
	public void CarsPassedBesideAreCountedAndFiftyStartTheRush() {
		GameObject car = StartRace();
		Player.Run(3.2f);
		UIvalue.npccars = 49;
		GameObject npc = GameObject.FindGameObjectsWithTag("npc")[0];
		// 4 to the side is outside the car's box, so nothing is touched, yet the npc is gone in
		// the next frame and counted as passed.
		car.transform.position = npc.transform.position + new Vector3(4, -1, 1.5f);
		Player.Frame();
		Assert.True(npc == null);
		Player.Run(0.1f);
		Assert.True(UIvalue.npccars >= 50);
		Assert.True(Run.effect[4].activeSelf && Run.effect[5].activeSelf);
		// At 50 passed the rush shows effects 4 and 5, holds the car's height and clears tags.
		Assert.Equal(RigidbodyConstraints.FreezePositionY, car.rigidbody.constraints);
		Assert.Null(Run.tags);
		Player.Run(5.2f);
		GameObject next = GameObject.FindGameObjectsWithTag("npc").First(n => n.GetComponent<MeshCollider>() != null);
		car.transform.position = next.transform.position + new Vector3(4, -1, 1.5f);
		Player.Run(0.1f);
		Assert.True(UIvalue.npccars < 50);
		Assert.False(Run.effect[4].activeSelf || Run.effect[5].activeSelf);
		// After 5.2 seconds another pass brings the count below 50, the rush effects end and tags
		// is npc again.
		Assert.Equal("npc", Run.tags);
	}

	[Fact]
	public void RoadGrowsAheadWithCoinsAndDropsThePieceBehind() {
		GameObject car = StartRace();
		GameObject first = GameObject.FindWithTag("instantiatepoint").transform.parent.gameObject;
		Player.Run(3.2f);
		car.transform.position = new Vector3(0, -0.01f, -440);
		Player.Run(0.3f);
		Transform next = GameObject.FindWithTag("instantiatepoint").transform.parent;
		// Near the end of the first piece a new one is placed at 500, with coin rows at 100, 200
		// and 300.
		Assert.Equal(500, next.position.z);
		Assert.Equal(new[] { 100f, 200f, 300f }, Object.FindObjectsOfType<Transform>().Where(t => t.parent == next && t.name.StartsWith("golds")).Select(t => t.position.z));
		car.transform.position = new Vector3(0, -0.01f, 10);
		Player.Run(0.9f);
		Assert.True(first != null);
		Player.Run(0.3f);
		// The first piece stays until the car is well onto the next, then is dropped within 0.3
		// seconds more.
		Assert.True(first == null);
	}
}
