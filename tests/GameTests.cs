/*
 * Each test starts from the empty engine that EngineTest's constructor leaves. It sets
 * preferences, builds the sea with Host.Load, which sends Start, and then steps it with Host.Run
 * commands or Engine.Frame. It checks objects, texts and ship_control fields, and Find sees only
 * active objects, so a hidden group reads as null.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : EngineTest {
	static GameObject Ship { get { return GameObject.Find("SHIP"); } }
	static ship_control Control { get { return Ship.GetComponent<ship_control>(); } }
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	// The groups in the order that the levels keep them.
	static readonly string[] Groups = { "Enemy7", "Enemys4", "Enemy8", "Enemys5", "Enemy9" };

	[Fact]
	public void TheShipStartsAtLevelOneAndSailsAlongItsCourse() {
		PlayerPrefs.SetInt("music", 0);
		Host.Load("game", null);

		// Engine.Reset cleared every preference, so this 1 was written while the screen loaded.
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.All(Groups, group => Assert.Null(GameObject.Find(group)));
		Assert.NotNull(GameObject.Find("Enemy1"));
		Assert.Equal("Level:1", Text("Level"));
		Assert.Equal("100%", Text("Health"));
		Assert.Equal(new Vector3(3, 1.6f, 1), GameObject.Find("health_bar").transform.localScale);
		Assert.Equal(0, GameObject.Find("MainCamera").audio.volume);
		// The ship's course, its local x, starts on world +x, since a turn about x leaves that
		// axis alone.
		float x = Ship.transform.position.x;
		Host.Run("frame 10");
		Assert.True(Ship.transform.position.x > x);
		Vector3 velocity = Ship.rigidbody.velocity;
		// Doubling deltaTime must leave the velocity alone; only Engine.Frame's position step
		// scales with it.
		Time.deltaTime = 0.04f;
		Host.Run("frame");
		Assert.Equal(velocity, Ship.rigidbody.velocity);
	}

	/// <summary>
	/// The cases follow range = 40 + 2 × (level − 1) and groups = level − 1. For level 4, the first
	/// three Groups exist, and the radar is red with the ship 46 from the rig at the origin and
	/// white at 46.5.
	/// </summary>
	[Theory]
	[InlineData(2, 1, 42)]
	[InlineData(3, 2, 44)]
	[InlineData(4, 3, 46)]
	[InlineData(5, 4, 48)]
	[InlineData(6, 5, 50)]
	public void EachLevelKeepsOneMoreGroupAndWidensTheRadar(int level, int groups, int range) {
		PlayerPrefs.SetInt("level", level);
		Host.Load("game", null);

		for (int i = 0; i < Groups.Length; i++) Assert.Equal(i < groups, GameObject.Find(Groups[i]) != null);
		Ship.transform.position = new Vector3(0, 0, range);
		Engine.Frame();
		Assert.Equal(Color.red, GameObject.Find("Rada").GetComponent<TextMesh>().color);
		Ship.transform.position = new Vector3(0, 0, range + 0.5f);
		Engine.Frame();
		Assert.Equal(Color.white, GameObject.Find("Rada").GetComponent<TextMesh>().color);
	}

	[Fact]
	public void TheRadarMeasuresTheDistanceOnTheSea() {
		Host.Load("game", null);

		Ship.transform.position = new Vector3(0, 0, 45);
		Engine.Frame();
		Assert.Equal(Color.white, GameObject.Find("Rada").GetComponent<TextMesh>().color);
		Ship.transform.position = new Vector3(0, 0, 30);
		Engine.Frame();
		Assert.Equal(Color.red, GameObject.Find("Rada").GetComponent<TextMesh>().color);
	}

	[Fact]
	public void AnEnemyCostsThreeHealthPerLevelWhileTheRigIsUnderAttack() {
		PlayerPrefs.SetInt("level", 4);
		PlayerPrefs.SetInt("sound", 1);
		Host.Load("game", null);

		// At level 4 a hit costs 3 × 4 = 12, leaving 88, and the bar's x scale falls from 3 to 3 ×
		// 0.88 = 2.64.
		Host.Run("collide Enemy1");
		Assert.Equal(88, Control.outhealth);
		Assert.Equal("88%", Text("Health"));
		Assert.Equal(2.64f, GameObject.Find("health_bar").transform.localScale.x, 3);
		Assert.Equal(1, Ship.audio.plays);
		// Neither the rig nor an enemy met after station_status is 0 costs health.
		Host.Run("collide HD981");
		Assert.Equal(88, Control.outhealth);
		GameObject.Find("HD981").GetComponent<attack_count>().station_status = 0;
		Host.Run("collide Enemys4");
		Assert.Equal(88, Control.outhealth);
	}

	[Fact]
	public void HealthStopsAtZeroAndTheGameIsOver() {
		PlayerPrefs.SetInt("level", 2);
		Host.Load("game", null);
		Control.outhealth = 5;
		Engine.Frame();
		Assert.Null(Application.loadedLevelName);

		// Level 2 costs 6, which would leave −1, so health stops at 0; gameOver shows only after
		// the next frame.
		Host.Run("collide Enemy2");
		Assert.Equal(0, Control.outhealth);
		Assert.Equal("0%", Text("Health"));
		Engine.Frame();
		Assert.Equal("gameOver", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowsAndTiltTurnTheShipOnTheSea() {
		Host.Load("game", null);
		Func<double> heading = () => Math.Atan2(Ship.transform.right.z, Ship.transform.right.x) * 180 / Math.PI;

		// Host.Run clears keys and tilt after each frame command. So the turns are −1° a frame
		// with the left arrow, +1° a frame at tilt 0.5 (−10 to 10 over 20 frames), +1° with the
		// right arrow, and none at tilt −0.05.
		Host.Run("key LeftArrow");
		Host.Run("frame 10");
		Assert.Equal(-10, heading(), 3);
		Host.Run("tilt 0.5");
		Host.Run("frame 20");
		Assert.Equal(10, heading(), 3);
		Host.Run("key RightArrow");
		Host.Run("frame 10");
		Assert.Equal(20, heading(), 3);
		Host.Run("tilt -0.05");
		Host.Run("frame 10");
		Assert.Equal(20, heading(), 3);
		Assert.Equal(0, Ship.transform.right.y, 5);
	}

	[Fact]
	public void AClickOrTapFiresOnlyWhenItHitsSomething() {
		Host.Load("game", null);
		Func<int> bullets = () => GameObject.scene.Count(o => o.name == "BulletShip(Clone)");

		// Enemy1 lies at (30, 0, 0), under the screen point (520, 240).
		Host.Run("click 520 240");
		Engine.Frame();
		Assert.Equal(1, bullets());
		// enemyPosY holds the sea's z. Screen y is 480 − 240 = 240, and at 2 × 60 / 480 = 0.25 per
		// pixel the ray falls at x = (520 − 400) × 0.25 = 30, z = 0.
		Assert.Equal((30f, 0f), (Control.enemyPosX, Control.enemyPosY));
		// Screen y 380 puts the ray at (30, 35), outside each collider, so nothing fires.
		Host.Run("click 520 100");
		Engine.Frame();
		Assert.Equal(1, bullets());
		// Enemy3 lies at (0, 0, 30), under (400, 120).
		Host.Run("touch 400 120");
		Engine.Frame();
		Assert.Equal(2, bullets());
		Assert.Equal(0, Control.enemyPosX, 3);
		Assert.Equal(30, Control.enemyPosY, 3);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(0, 0)]
	public void TheShipTakesTheSpeedPickup(int sound, int plays) {
		PlayerPrefs.SetInt("sound", sound);
		Host.Load("game", null);

		// Another collider touching the pickup leaves it in place.
		GameObject.Find("speed_up").SendMessage("OnTriggerEnter", GameObject.Find("Enemy1").GetComponent<Collider>());
		Assert.NotNull(GameObject.Find("speed_up"));
		Host.Run("take speed_up");
		Assert.Null(GameObject.Find("speed_up"));
		Assert.Equal(130, Control.shipSpeed);
		Assert.Equal(plays, GameObject.Find("heart_sound").audio.plays);
	}

	[Fact]
	public void ThePickupLiesOnTheSeaAndMovesEvery720Frames() {
		Host.Load("game", null);
		Transform pickup = GameObject.Find("speed_up").transform;

		int moves = 0;
		for (int frame = 1; frame <= 3 * 720; frame++) {
			Vector3 before = pickup.position;
			Assert.True(before.y == 0 && before.x >= -30 && before.x <= 29 && before.z >= -30 && before.z <= 29);
			Engine.Frame();
			if (before.Equals(pickup.position)) continue;
			Assert.Equal(0, frame % 720);
			moves++;
		}
		// Each move takes a new random place, which may be the same one.
		Assert.NotEqual(0, moves);
	}
}
