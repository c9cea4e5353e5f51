/*
 * Starts missions the way a player would, flies the copter with simulated axes and buttons, and
 * checks each mission's win and loss rules, score text and stars shown and saved. Launch saves
 * enough stars to unlock a mission by its position in Config.AllMissions and then starts it.
 * FlyTo, Hold, Press, Grab and Deliver steer the copter and its magnet, and AssertWon and
 * AssertLost check the end panels. Two tests give a mission a different Type and a layout built by
 * Scenes, and restore the Type in a finally block.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
	static GameObject Find(string name) => GameObject.Find(name);

	static Transform PlayerT => Find("Player").transform;

	static bool Shows(string label) => GUI.Shown.Contains("Label \"" + label + "\"");

	static string Score => Find("Score").GetComponent<Text>().text;

	/// <summary>
	/// Transform.Find also reaches inactive children, so a hidden star counts as not shown instead
	/// of breaking the lookup.
	/// </summary>
	static int StarsShown => new[] { "Star1", "Star2", "Star3" }.Count(s => Find("WinPanel").transform.Find(s).gameObject.activeSelf);

	// Saves the stars that unlock the level button at pos on earlier missions, then starts it as the player does; returns the time of the start.
	static float Launch(int pos, Func<int, GameObject> prefab = null)
	{
		Config.PadMode = 0;
		Config.StatOnce = true;
		Config.missionTutorial = false;
		Host.Start("Menu", true);
		// Saves up to three stars per earlier mission until pos stars are placed; for example, pos
		// 5 saves mission_1 = 3 and mission_2 = 2, while pos 0 saves nothing.
		for (int id = 1, left = pos; left > 0; id++, left -= 3)
		{
			PlayerPrefs.SetInt("mission_" + id, Math.Min(3, left));
		}
		if (prefab != null)
		{
			// Registers the factory under the resource path of the mission at pos, so launching
			// builds the factory's object instead of the stored prefab.
			Player.RegisterPrefab("mission/M" + Config.AllMissions[pos].Id + "-prefab", () => prefab(pos));
		}
		Host.Click("Canvas", "onClickLevelSelect");
		Host.Click(pos.ToString(), "loadLevel");
		// The time is taken just before the launch click, so Since counts from the moment the
		// mission starts.
		float start = Time.time;
		Host.Click("Missions", "onClickLaunchMission");
		Player.RunFor(1.5f);
		return start;
	}

	// The mission's time as its Update had counted it before the current frame.
	static string Since(float start) => (int)(Time.time - Player.FrameTime - start) + " sec";

	static void Hold(string axis, float value, float seconds)
	{
		Input.SetAxis(axis, value);
		Player.RunFor(seconds);
		// The axis goes back to 0, so later steps start with no input held.
		Input.SetAxis(axis, 0f);
	}

	static void TakeOff() => Hold("Vertical2", 1f, 0.7f);

	static void Press()
	{
		Input.SetButtonDown("Brake");
		Player.Frame();
	}

	// Turns toward the point and flies there with the axes, then lets the copter settle.
	static void FlyTo(Vector3 target)
	{
		// Gives up after 1800 frames and stops once within 1.5 m horizontally; height is ignored.
		for (int i = 0; i < 1800; i++)
		{
			Vector3 to = target - PlayerT.position;
			to.y = 0f;
			if (to.magnitude < 1.5f)
			{
				break;
			}
			// Wraps the heading error into -180..180, and adding 540 keeps the value positive
			// before %. For example, bearing 10 and yaw 350 give (10 - 350 + 540) % 360 - 180 =
			// 20, a right turn of 20 degrees.
			float turn = (Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg - PlayerT.eulerAngles.y + 540f) % 360f - 180f;
			Input.SetAxis("Horizontal", Mathf.Clamp(turn / 20f, -1f, 1f));
			// Moves forward only when facing within 20 degrees, with throttle distance / 30
			// clamped to 0.1..1, so the copter slows near the point.
			Input.SetAxis("Vertical", Mathf.Abs(turn) < 20f ? Mathf.Clamp(to.magnitude / 30f, 0.1f, 1f) : 0f);
			Player.Frame();
		}
		Input.SetAxis("Horizontal", 0f);
		Input.SetAxis("Vertical", 0f);
		Player.RunFor(1f);
	}

	static void Land()
	{
		FlyTo(Find("EndMission").transform.position);
		Player.Trigger(Find("EndMission"), Find("Player"));
		Player.RunFor(1f);
	}

	static void AssertWon(string score, int stars, int id)
	{
		Assert.True(Find("WinPanel").activeSelf);
		Assert.Equal(score, Score);
		Assert.Equal(stars, StarsShown);
		// The stars shown on the win panel must equal the stars saved for the mission id.
		Assert.Equal(stars, PlayerPrefs.GetInt("mission_" + id));
		Assert.Empty(Player.Errors);
	}

	static void AssertLost(string why)
	{
		// Step is 6 at the moment of failure; the lost panel and message are checked only after
		// the 1.1 s delay.
		Assert.Equal(6, Config.Step);
		Player.RunFor(1.1f);
		Assert.True(Find("LostPanel").activeSelf);
		Assert.True(Shows("Mission  Failed"));
		Assert.True(Shows(why));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TutorialAndFireAreWonOnThePadWithOneStar()
	{
		foreach (int pos in new[] { 0, 5 })
		{
			// A score of 5 left from before launch must not carry over, because the win still
			// shows 0 stars collected.
			Config.currentScore = 5f;
			Launch(pos);
			TakeOff();
			if (pos == 5)
			{
				Press();
				// The mission at position 5 toggles its bucket with Brake: texture bucket1, then
				// bucket0.
				Assert.Equal("bucket1", Find("SecondButton").GetComponent<GUITexture>().texture.name);
				Press();
				Assert.Equal("bucket0", Find("SecondButton").GetComponent<GUITexture>().texture.name);
			}
			Land();
			AssertWon("Stars collected : 0", 1, pos + 1);
		}
	}

	/// <summary>
	/// Takes the horizontal distance, floors it to whole meters and divides by 1.5; for example,
	/// 151.4 m gives 151 / 1.5 = 100.67, the 100.7 the outrun check expects.
	/// </summary>
	static float Gap(Transform car) => Mathf.Floor(Vector2.Distance(new Vector2(PlayerT.position.x, PlayerT.position.z), new Vector2(car.position.x, car.position.z))) / 1.5f;

	[Fact]
	public void FollowLosesWhenOutrunAndTheCarAtTheStopGradesTheLargestDistance()
	{
		Launch(1);
		Transform car = Find("RCCar").transform;
		TakeOff();
		// With no forward input the car pulls away until the mission leaves step 1; the car then
		// stops driving and the mission is lost.
		while (Config.Step == 1)
		{
			Player.Frame();
		}
		Assert.Equal(100.7f, Gap(car), 1);
		Assert.False(car.GetComponent<CarAIControlLighto>().driving);
		AssertLost("You have been outrun...");

		Launch(1);
		car = Find("RCCar").transform;
		Vector3 stop = Find("CarTarget").transform.position;
		TakeOff();
		float largest = 0f;
		while (car.position != stop)
		{
			// Throttle grows with the gap and is full at a gap of 20. The largest gap is tracked
			// so it can be compared with the score, which may differ by up to 0.7.
			Input.SetAxis("Vertical", Mathf.Clamp(Gap(car) / 20f, 0f, 1f));
			Player.Frame();
			largest = Mathf.Max(largest, Gap(car));
		}
		Input.SetAxis("Vertical", 0f);
		Assert.InRange(Config.currentScore, largest - 0.7f, largest + 0.7f);
		// The player alone at StopCheck does not complete it; the car arriving does, and the HUD
		// then shows the distance to the pad rounded to whole meters.
		Player.Trigger(Find("StopCheck"), PlayerT.gameObject);
		Assert.NotNull(Find("StopCheck"));
		Player.Trigger(Find("StopCheck"), car.gameObject);
		Player.RunFor(1f);
		Assert.True(Shows("Good job.Land on the pad"));
		Assert.True(Shows(Mathf.RoundToInt(Vector3.Distance(PlayerT.position, Find("EndMission").transform.position)) + " m"));
		Land();
		AssertWon("Max Distance : " + Config.currentScore.ToString("F1") + " m", 3, 2);
	}

	[Fact]
	public void RadarFillsNearTheBeaconDrainsTwiceAsFastAwayWinsByTimeRetriesAfreshAndACrashLoses()
	{
		float start = Launch(6);
		Vector3 beacon = Find("Beacon").transform.position;
		TakeOff();
		FlyTo(beacon);
		float before = RadarMission.chasingProgress;
		Player.RunFor(2f);
		// Near the beacon progress rises by 20 in 2 s; away from it progress falls by 10 in 0.5 s,
		// twice the rate.
		Assert.Equal(before + 20f, RadarMission.chasingProgress, 1);
		Hold("Vertical", 1f, 2f);
		before = RadarMission.chasingProgress;
		Player.RunFor(0.5f);
		Assert.Equal(before - 10f, RadarMission.chasingProgress, 1);
		FlyTo(beacon);
		while (Config.Step == 1)
		{
			Player.Frame();
		}
		AssertWon("Time : " + Since(start), 3, 7);
		Host.Click("Missions", "onClickRetryMission");
		Host.Click("Missions", "onClickLaunchMission");
		Player.Frame();
		// Retrying and relaunching after the win leaves Step away from 6.
		Assert.NotEqual(6, Config.Step);

		Launch(6);
		TakeOff();
		Player.Collide(Find("Player"), Find("Ground"), 30f);
		Player.Frame();
		// After a crash the radar is hidden and the time score stops changing.
		string time = Config.winScore;
		Assert.False(Find("MissionCanvas").transform.Find("Radar").gameObject.activeSelf);
		Player.RunFor(1f);
		Assert.Equal(time, Config.winScore);
		Assert.True(Find("LostPanel").activeSelf);
		Assert.Empty(Player.Errors);
	}

	/// <summary>
	/// A FixedJoint on the box is how these tests tell that the magnet holds it.
	/// </summary>
	static bool Held(string box) => Find(box).GetComponent<FixedJoint>() != null;

	static void Grab(string box)
	{
		Vector3 at = Find(box).transform.position;
		FlyTo(at);
		Player.Collide(Find("Magnet"), Find(box), 2f);
		Player.Frame();
	}

	static void Deliver(string zone, string box)
	{
		Grab(box);
		Assert.True(Held(box));
		FlyTo(Find(zone).transform.position);
		Player.Trigger(Find(zone), Find(box));
		Player.Frame();
		Assert.False(Held(box));
	}

	[Fact]
	public void DockerCarriesEachSupplyOnceToTheShelfAndNoFlipGivesThreeStars()
	{
		Launch(2);
		Player.RunFor(11f);
		TakeOff();
		Grab("Box1");
		Vector3 offset = Find("Box1").transform.position - PlayerT.position;
		Hold("Vertical", 1f, 1f);
		Player.RunFor(2f);
		// While held, the box keeps its offset to the copter within 0.1.
		Assert.InRange((Find("Box1").transform.position - PlayerT.position - offset).magnitude, 0f, 0.1f);
		Press();
		Assert.False(Held("Box1"));
		// A magnet touch right after Brake dropped the box does not pick it up again.
		Player.Collide(Find("Magnet"), Find("Box1"), 2f);
		Player.Frame();
		Assert.False(Held("Box1"));
		Player.RunFor(1f);
		Deliver("DropZone", "Box1");
		// Leaving and re-entering the zone and touching the magnet neither grabs the box again nor
		// counts it twice, so the count stays 1 / 3.
		Player.Leave(Find("DropZone"), Find("Box1"));
		Player.Trigger(Find("DropZone"), Find("Box1"));
		Player.Collide(Find("Magnet"), Find("Box1"), 2f);
		Player.RunFor(1f);
		Assert.False(Held("Box1"));
		Assert.True(Shows("Office Supplies Unloaded : 1 / 3"));
		Player.Trigger(Find("Star1"), Find("Player"));
		Deliver("DropZone", "Box2");
		Deliver("DropZone", "Box3");
		Player.Frame();
		Assert.True(Shows("Good Job ! Land on top of the shelf"));
		Assert.True(Find("EndMission").GetComponent<Clignote>().isWarning);
		Land();
		// With no box flipped, one star collected still gives 3 stars.
		AssertWon("Stars collected : 1", 3, 3);
	}

	[Fact]
	public void AFlippedSupplyLeavesTheGradeToTheStarsCollected()
	{
		Launch(2);
		Player.RunFor(11f);
		TakeOff();
		// Box1 is turned on its side before delivery, and with the same single star the grade
		// drops to 2.
		Find("Box1").transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		Player.Trigger(Find("Star1"), Find("Player"));
		foreach (string box in new[] { "Box1", "Box2", "Box3" })
		{
			Deliver("DropZone", box);
		}
		Land();
		AssertWon("Stars collected : 1", 2, 3);
	}

	static void ForwardUntil(Func<bool> done)
	{
		Input.SetAxis("Vertical", 1f);
		while (!done())
		{
			Player.Frame();
		}
		Input.SetAxis("Vertical", 0f);
	}

	static bool InZone(string zone)
	{
		// Compares only x and z against half the collider size around the object's position; the
		// collider's center, rotation and scale are not used.
		BoxCollider box = Find(zone).GetComponent<BoxCollider>();
		Vector3 d = PlayerT.position - box.transform.position;
		return Mathf.Abs(d.x) < box.size.x / 2f && Mathf.Abs(d.z) < box.size.z / 2f;
	}

	static float Speed => Find("Player").GetComponent<Rigidbody>().velocity.magnitude;

	[Fact]
	public void WreckSlowZonesCapTheSpeedAndTheFirstGrabSendsTheBeaconToTheYard()
	{
		OneMission m = Config.AllMissions[2];
		int type = m.Type;
		// Borrows position 2 and gives it Type 37 with the wreck layout; the original Type is put
		// back in finally.
		m.Type = 37;
		try
		{
			Launch(2, Scenes.WreckPrefab);
			Assert.Null(Find("Beacon"));
			Player.RunFor(11f);
			TakeOff();
			HelicopterController heli = Find("Player").GetComponent<HelicopterController>();
			ForwardUntil(() => InZone("SlowGrab"));
			Player.Trigger(Find("SlowGrab"), Find("Player"));
			Hold("Vertical", 1f, 3f);
			Assert.True(InZone("SlowGrab"));
			// Inside SlowGrab the speed settles near 15 and outside near 30, the same values that
			// FORWARD_MAXSPEED takes.
			Assert.InRange(Speed, 14.5f, 15.5f);
			ForwardUntil(() => !InZone("SlowGrab"));
			Player.Leave(Find("SlowGrab"), Find("Player"));
			Hold("Vertical", 1f, 3f);
			Assert.InRange(Speed, 29f, 30.1f);
			FlyTo(Find("Wreck").transform.position);
			Player.Trigger(Find("SlowGrab"), Find("Player"));
			Assert.Equal(15f, heli.FORWARD_MAXSPEED);
			Grab("Wreck");
			// Grabbing the wreck restores full speed, removes SlowGrab and moves the beacon to
			// BeaconYard.
			Assert.Equal(30f, heli.FORWARD_MAXSPEED);
			Assert.Null(Find("SlowGrab"));
			Assert.Equal(Find("BeaconYard").transform.position, Find("Beacon").transform.position);
			Assert.True(Shows("Go to the wrecking yard"));
			Player.Trigger(Find("Star1"), Find("Player"));
			Deliver("Yard", "Wreck");
			Assert.True(Shows("Good Job ! Land on the pad"));
			Assert.Null(Find("Beacon"));
			Land();
			AssertWon("Stars collected : 1", 2, 3);
		}
		finally
		{
			m.Type = type;
			// The forced copter position and rotation are reset to zero and identity so they do
			// not carry into later tests.
			Config.ForcePositionCopter = Vector3.zero;
			Config.ForceRotationCopter = Quaternion.identity;
		}
	}

	[Fact]
	public void DodgeCountsEachCarHitOnceAndAFallLoses()
	{
		OneMission m = Config.AllMissions[0];
		int type = m.Type;
		m.Type = 29;
		try
		{
			Launch(0, Scenes.DodgePrefab);
			TakeOff();
			// Car1 hits twice and Car2 once, giving a score of 2 and two balloon explosions, so
			// each car counts only once.
			Player.Collide(Find("Car1"), Find("Player"), 5f);
			Player.Collide(Find("Car1"), Find("Player"), 5f);
			Player.Collide(Find("Car2"), Find("Player"), 5f);
			Player.Frame();
			Assert.Equal(2f, Config.currentScore);
			Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ParticleSystem>().Count(p => p.name == "BalloonExplode(Clone)"));
			Land();
			AssertWon("Stars collected : 2", 3, 1);
			// A fall trigger after the win sets Step to 9 instead of losing.
			Player.Trigger(Find("FallRight"), Find("Player"));
			Player.Frame();
			Assert.Equal(9, Config.Step);

			Launch(0, Scenes.DodgePrefab);
			TakeOff();
			Hold("Horizontal2", -1f, 1.5f);
			Assert.True(InZone("FallLeft"));
			Player.Trigger(Find("FallLeft"), Find("Player"));
			AssertLost("Don't fall from the bridge !");
		}
		finally
		{
			m.Type = type;
		}
	}

	[Fact]
	public void RcTankStopsAfterItsHitsAndAMissDoesNothing()
	{
		float start = Launch(7);
		Transform tank = Find("Tank").transform;
		TakeOff();
		Vector3 was = tank.position;
		Hold("Horizontal", 1f, 2f);
		// The Horizontal axis moves the tank.
		Assert.NotEqual(was, tank.position);
		Press();
		// The first Brake is fired before aiming and counts nothing.
		Assert.True(Shows("Rockets on the RC Tank : 0 / 3"));
		Hold("Horizontal", 1f, 2f);
		Press();
		Assert.True(Shows("Rockets on the RC Tank : 1 / 3"));
		Press();
		Press();
		// The time is captured right after the third hit; the tank must then stand still, and the
		// win shows that same time.
		string time = "Time : " + Since(start);
		was = tank.position;
		Player.RunFor(1f);
		Assert.Equal(was, tank.position);
		AssertWon(time, 3, 8);
	}
}
