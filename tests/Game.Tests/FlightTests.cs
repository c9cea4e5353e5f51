/*
 * Drives the FreeFlight scene with fake touches, axes, tilt and clicks, and checks how the copter
 * object "Player" moves and how Config.Step and the shown panels change. Each test first rebuilds
 * Config by rerunning its static initializer. Fly then loads the scene through Host.Start and runs
 * 1.2 seconds so input starts on a settled scene. The tests expect Step 5 once the scene has
 * loaded or respawned, 1 once input starts flying, 6 after a crash and 10 when the tank runs dry.
 */
using UnityEngine;
using Xunit;

public class FlightTests
{
	public FlightTests()
	{
		// Config as it starts on the example's phone, whichever test touched it first.
		Screen.SetSize(1280, 720, 320f);
		// The screen is sized before the initializer runs, so Config starts as it would on that
		// screen. Running it again resets every static field that has an initializer, so settings
		// left by earlier tests don't carry over.
		typeof(Config).TypeInitializer.Invoke(null, null);
		// These are set after the initializer, so every test starts with right-hand pads, pad mode
		// 0, no tutorial and no current mission, whatever the initializer gives them.
		Config.leftHand = false;
		Config.PadMode = 0;
		Config.missionTutorial = false;
		Config.currentMISSION = null;
	}

	/// <summary>
	/// Loads FreeFlight, with desktop input when asked, and runs 1.2 seconds of frames before the
	/// test sends any input.
	/// </summary>
	static void Fly(bool desktop = false)
	{
		Host.Start("FreeFlight", desktop);
		Player.RunFor(1.2f);
	}

	/// <summary>
	/// Looked up again on each use, so it always refers to the copter of the scene that is loaded
	/// now.
	/// </summary>
	static Transform Copter => GameObject.Find("Player").transform;

	/// <summary>
	/// Turns fractions of a pad's pixelInset into screen coordinates measured from the inset's x, y
	/// corner: on an inset at (0, 0) sized 200 by 100, (0.5, 0.9) gives (100, 90).
	/// </summary>
	static Vector2 On(string pad, float x, float y)
	{
		Rect r = GameObject.Find(pad).GetComponent<GUITexture>().pixelInset;
		return new Vector2(r.x + r.width * x, r.y + r.height * y);
	}

	/// <summary>
	/// The extra frame after release lets the game see the lifted finger before the caller measures
	/// anything.
	/// </summary>
	static void Hold(int id, Vector2 at, float seconds)
	{
		Input.SetTouch(id, at);
		Player.RunFor(seconds);
		Input.ReleaseTouch(id);
		Player.Frame();
	}

	/// <summary>
	/// Gives the signed shortest turn in degrees, in [-180, 180): from 350 to 20, -330 % 360 is
	/// -330, plus 540 is 210, % 360 stays 210, minus 180 gives 30.
	/// </summary>
	static float Turned(float from, float to)
	{
		return ((to - from) % 360f + 540f) % 360f - 180f;
	}

	/// <summary>
	/// The tests use this to tell whether a panel is shown: true when an object of that name can be
	/// found.
	/// </summary>
	static bool Panel(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void LeftPadClimbsAndRightPadFliesForwardAndTurns()
	{
		Fly();
		Assert.Equal(5, Config.Step);
		// A touch high on the left pad (0.9 of its height) is the climb input, and one frame is
		// enough for Step to go from 5 to 1.
		Input.SetTouch(0, On("LeftPad", 0.5f, 0.9f));
		Player.Frame();
		Assert.Equal(1, Config.Step);
		Player.RunFor(2f);
		Assert.True(Copter.position.y > 5f);
		Input.ReleaseTouch(0);
		Player.Frame();

		Vector3 from = Copter.position, ahead = Copter.forward;
		float yaw = Copter.eulerAngles.y;
		// Holding right of centre on the right pad both drives and yaws. The dot product with the
		// heading taken before counts only progress along that starting direction.
		Hold(1, On("RightPad", 0.7f, 0.9f), 2f);
		Assert.True(Vector3.Dot(Copter.position - from, ahead) > 10f);
		Assert.True(Turned(yaw, Copter.eulerAngles.y) > 30f);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LeftHandedPlayMirrorsThePads()
	{
		Config.leftHand = true;
		Fly();
		Vector2 climb = On("LeftPad", 0.5f, 0.9f), forward = On("RightPad", 0.5f, 0.9f);
		// With leftHand on, the pad named LeftPad sits on the right half of the screen and
		// RightPad on the left, yet each keeps its role.
		Assert.True(climb.x > Screen.width / 2f && forward.x < Screen.width / 2f);
		Hold(0, climb, 2f);
		Assert.True(Copter.position.y > 5f);
		Vector3 from = Copter.position;
		Hold(1, forward, 2f);
		Assert.True(Vector3.Dot(Copter.position - from, Copter.forward) > 10f);
	}

	[Fact]
	public void DesktopAxesFlyBrakeFiresTheSecondButtonAndClicksToggleTheMap()
	{
		Fly(true);
		// Brake before any mission only has to raise no error.
		Input.SetButtonDown("Brake");
		Player.Frame();
		Assert.Empty(Player.Errors);

		// Vertical2 climbs, and Vertical with Horizontal then drive and yaw. Each axis is set back
		// to 0, so later frames don't carry it.
		Input.SetAxis("Vertical2", 1f);
		Player.RunFor(2f);
		Assert.True(Copter.position.y > 5f);
		Input.SetAxis("Vertical2", 0f);
		Input.SetAxis("Vertical", 1f);
		Input.SetAxis("Horizontal", 0.3f);
		Vector3 from = Copter.position, ahead = Copter.forward;
		float yaw = Copter.eulerAngles.y;
		Player.RunFor(2f);
		Input.SetAxis("Vertical", 0f);
		Input.SetAxis("Horizontal", 0f);
		Assert.True(Vector3.Dot(Copter.position - from, ahead) > 10f);
		Assert.True(Turned(yaw, Copter.eulerAngles.y) > 30f);

		// A click near the top-right corner opens the whole-map box. A second click closes it and
		// leaves the small Map box.
		Input.SetMouse(new Vector3(Screen.width - 5, Screen.height - 5, 0f), true);
		Player.Frame();
		Assert.Contains("Box (WholeMap)", GUI.Shown);
		Input.SetMouse(new Vector3(Screen.width - 5, Screen.height - 5, 0f), true);
		Player.Frame();
		Assert.DoesNotContain("Box (WholeMap)", GUI.Shown);
		Assert.Contains("Box \"Map\"", GUI.Shown);

		// Firing the StartMission6 trigger with the copter and launching gives a mission whose
		// second button shows bucket0. Brake then switches it to bucket1.
		Player.Trigger(GameObject.Find("StartMission6"), GameObject.Find("Player"));
		Host.Click("Missions", "onClickLaunchMission");
		GUITexture second = GameObject.Find("SecondButton").GetComponent<GUITexture>();
		Assert.Equal("bucket0", second.texture.name);
		Input.SetButtonDown("Brake");
		Player.Frame();
		Assert.Equal("bucket1", second.texture.name);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void GyroTiltTurnsAndDrivesFromTheRestTakenInStepFive()
	{
		Config.PadMode = 2;
		// This tilt is set before the scene loads and is the rest pose. With PadMode 2 there is no
		// RightPad, and while the tilt equals the rest pose Step stays 5 and the copter stays put.
		Input.SetAcceleration(new Vector3(0f, -0.5f, -0.8f));
		Fly();
		Assert.False(Panel("RightPad"));
		Vector3 from = Copter.position, ahead = Copter.forward;
		Player.RunFor(1f);
		Assert.Equal(5, Config.Step);
		Assert.True(Vector3.Distance(from, Copter.position) < 0.01f);

		// Shifting x by 0.2 from rest starts flight and yaws over 20 degrees in a second, with
		// less than a unit of movement.
		Input.SetAcceleration(new Vector3(0.2f, -0.5f, -0.8f));
		Player.Frame();
		Assert.Equal(1, Config.Step);
		Player.RunFor(1f);
		Assert.True(Copter.eulerAngles.y > 20f);
		Assert.True(Vector3.Distance(Copter.position, from) < 1f);

		// With x back at rest, moving y from -0.5 to -0.3 drives more than 10 units forward in 2
		// seconds.
		Input.SetAcceleration(new Vector3(0f, -0.3f, -0.8f));
		Vector3 before = Copter.position;
		ahead = Copter.forward;
		Player.RunFor(2f);
		Assert.True(Vector3.Dot(Copter.position - before, ahead) > 10f);
	}

	[Fact]
	public void CentrePadDragTurnsTheViewAndReleaseEasesItBack()
	{
		Fly();
		Transform cam = Camera.main.transform;
		Vector2 at = On("CenterPad", 0.5f, 0.5f);
		// Finger 2 is pressed on the centre pad, then dragged 100 pixels right and held. The
		// camera settles 18 to 22 degrees off the copter's heading, and after release it eases
		// back to within a degree in 3 seconds.
		Input.SetTouch(2, at);
		Player.Frame();
		Input.SetTouch(2, at + new Vector2(100f, 0f));
		Player.RunFor(3f);
		Assert.InRange(Turned(Copter.eulerAngles.y, cam.eulerAngles.y), 18f, 22f);
		Input.ReleaseTouch(2);
		Player.RunFor(3f);
		Assert.InRange(Turned(Copter.eulerAngles.y, cam.eulerAngles.y), -1f, 1f);
	}

	[Fact]
	public void HardCollisionLosesAndRespawnRepairs()
	{
		Fly();
		Hold(0, On("LeftPad", 0.5f, 0.9f), 1f);
		GameObject copter = GameObject.Find("Player"), ground = GameObject.Find("Ground");
		// A collision at 5 is survived and Step stays 1. At 20 the flight ends at Step 6 within
		// 1.5 seconds: controls are hidden, the lost panel and failure label show and the emitter
		// is on.
		Player.Collide(copter, ground, 5f);
		Player.Frame();
		Assert.Equal(1, Config.Step);

		Player.Collide(copter, ground, 20f);
		Player.RunFor(1.5f);
		Assert.Equal(6, Config.Step);
		Assert.False(Panel("AllControls"));
		Assert.True(Panel("LostPanel"));
		Assert.Contains("Label \"Mission  Failed\"", GUI.Shown);
		Assert.True(copter.GetComponentInChildren<ParticleEmitter>().emit);

		// Retry respawns the copter: Step is back to 5, the map shows, the emitter is off and
		// climbing works again.
		Host.Click("Missions", "onClickLostEndRetry");
		Assert.Equal(5, Config.Step);
		Assert.False(Panel("LostPanel"));
		Assert.Contains("Box \"Map\"", GUI.Shown);
		Assert.False(copter.GetComponentInChildren<ParticleEmitter>().emit);
		float y = Copter.position.y;
		Hold(0, On("LeftPad", 0.5f, 0.9f), 2f);
		Assert.True(Copter.position.y > y + 5f);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void EmptyTankAsksForGasThenTheRefuelBoxRefillsAndResumes()
	{
		Fly();
		Hold(0, On("LeftPad", 0.5f, 0.9f), 1f);
		// After a 1-second climb, 179.5 more seconds run the tank dry: "Need gas!" shows, Step
		// turns 10 and the controls hide. Two seconds later the label is gone and the refuel panel
		// has replaced the mission panel.
		Player.RunFor(179.5f);
		Assert.Contains("Label \"Need gas!\"", GUI.Shown);
		Assert.Equal(10, Config.Step);
		Assert.False(Panel("AllControls"));
		Player.RunFor(2f);
		Assert.DoesNotContain("Label \"Need gas!\"", GUI.Shown);
		Assert.True(Panel("RefuelPanel"));
		Assert.False(Panel("MissionPanel"));

		// FUEL_TIME is set to 5 before the refill, so 1 second of climbing plus 5 more is enough
		// for Step to return to 10.
		Copter.GetComponent<HelicopterController>().FUEL_TIME = 5f;
		Host.Click("Missions", "onClickLoadingRefuelEnd");
		Assert.False(Panel("LoadingPanel"));
		Assert.Equal(5, Config.Step);
		Assert.Contains("Box \"Map\"", GUI.Shown);
		float y = Copter.position.y;
		Hold(0, On("LeftPad", 0.5f, 0.9f), 1f);
		Assert.True(Copter.position.y > y + 3f);
		Assert.Equal(1, Config.Step);
		Player.RunFor(5f);
		Assert.Equal(10, Config.Step);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void AltimeterShowsGroundThenThePaddedHeight()
	{
		Fly();
		// Before the climb the altimeter reads GRD instead of a number.
		Assert.Contains("Label \"GRD\"", GUI.Shown);
		Hold(0, On("LeftPad", 0.5f, 0.9f), 2f);
		Player.RunFor(3f);
		// The expected label is the height above 1.9, rounded and padded to three digits: y 47.3
		// gives 45.4, rounds to 45 and shows "045". The regex also checks that the climb reached
		// 10 to 99.
		string height = Mathf.Round(Copter.position.y - 1.9f).ToString("000");
		Assert.Matches("^0[1-9][0-9]$", height);
		Assert.Contains("Label \"" + height + "\"", GUI.Shown);
	}
}
