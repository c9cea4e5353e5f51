/*
 * Drives the game's menu, level-select, loading, pause and result panels with simulated clicks,
 * key presses, triggers and collisions, then checks which objects exist, the texts shown and the
 * values saved. Small static helpers wrap the repeated steps. Start resets control mode and
 * quality and boots a scene. Launch goes from the menu to a running mission. TakeOff, Land and
 * Crash move the copter to a mission's end states, and Find, Texts, Shown and Saved read results
 * back. The tests share Config, PlayerPrefs and the player host, so each one begins with Start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionFlowTests
{
	/// <summary>
	/// GameObject.Find returns only active objects, so Assert.Null(Find(x)) passes both when a
	/// panel is destroyed and when it is only deactivated.
	/// </summary>
	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static string[] Texts(string panel)
	{
		// Returns the text of every active Text under the panel in hierarchy order, so assertions
		// compare the whole ordered list; throws if the panel itself is not found.
		return Find(panel).GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
	}

	static bool Shown(string text)
	{
		// Labels are recorded in GUI.Shown as whole entries of the form Label "text", so a label
		// that only contains the text does not match.
		return GUI.Shown.Contains("Label \"" + text + "\"");
	}

	static string Saved()
	{
		// Reads the prefs file from disk, so a test checks that a value was written out and not
		// just held in memory; each value is a line of name, type and value separated by tabs.
		return File.ReadAllText(PlayerPrefs.FilePath);
	}

	static void Start(string scene)
	{
		// Control mode and quality are reset first because the pause tests change and save both,
		// and the settings are shared between tests.
		Config.PadMode = 0;
		Config.Quality = 0;
		Host.Start(scene, true);
		Player.RunFor(1.5f);
	}

	static void Launch(string button)
	{
		// The clicks must come in this order: level select opens the buttons named by level index,
		// loadLevel opens that level's loading panel, and only then can the mission be launched.
		Host.Click("Canvas", "onClickLevelSelect");
		Host.Click(button, "loadLevel");
		Host.Click("Missions", "onClickLaunchMission");
	}

	static void TakeOff()
	{
		Player.RunFor(1.5f);
		// One frame of full Vertical2 is enough to lift off; the axis is set back to 0 so it is
		// not still held in later steps.
		Input.SetAxis("Vertical2", 1f);
		Player.Frame();
		Input.SetAxis("Vertical2", 0f);
	}

	static void Land()
	{
		// Fires the pad's trigger with the player directly instead of flying onto it.
		Player.Trigger(Find("EndMission"), Find("Player"));
		Player.RunFor(1f);
	}

	static void Crash()
	{
		Player.Collide(Find("Player"), Find("Ground"), 30f);
		// The result panels are checked only after this extra 1.1 s, the same wait that
		// MissionTests.AssertLost uses.
		Player.RunFor(1.1f);
	}

	static void Key()
	{
		Input.SetKeyDown(KeyCode.Escape);
		Player.Frame();
	}

	static bool Star(string button, int n)
	{
		// A star that exists under the level button but whose Image is disabled counts as not
		// earned.
		return Find(button).transform.Find("Star" + n).GetComponent<Image>().enabled;
	}

	[Fact]
	public void MissionFromLevelSelectToTheEnd()
	{
		Start("Menu");
		// Total stars are read first, so the award is checked as a difference and not as an
		// absolute count.
		int stars = Config.STARS;
		Host.Click("Canvas", "onClickLevelSelect");
		Host.Click("0", "loadLevel");
		Assert.Null(Find("LevelSelect"));
		Assert.Equal(new[] { "Tutorial", "Learn to fly you copter", "Stars collected = 1", "Stars collected = 2", "Go" }, Texts("LoadingPanel"));
		Host.Click("Missions", "onClickLaunchMission");
		Assert.Null(Find("LoadingPanel"));
		// Launching places the player exactly on the SpawnStart child of the mission's marker.
		Assert.Equal(Find("StartMission1").transform.Find("SpawnStart").position, Find("Player").transform.position);
		Assert.NotNull(Find("M1-prefab"));
		TakeOff();
		Land();
		Assert.Equal(new[] { "Mission Complete", "Stars collected : 0", "Continue", "Retry" }, Texts("WinPanel"));
		// A win with no stars picked up still saves 1 star for mission_1 and adds one to the
		// total.
		Assert.Contains("mission_1\tint\t1\n", Saved());
		Assert.Equal(stars + 1, Config.STARS);

		Host.Click("Missions", "onClickWinEndMission");
		Assert.Null(Find("M1-prefab"));
		Assert.Null(Find("DialogCanvas"));
		Assert.NotNull(Find("LevelSelect"));
		Assert.True(Star("0", 1));
		Assert.Empty(Player.Errors);

		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		// The player is reset and the menu loaded again, so the star on the level button can only
		// come from what was saved.
		Player.Reset();
		Scenes.Register(true);
		Player.LoadScene("Menu");
		Player.Frame();
		Host.Click("Canvas", "onClickLevelSelect");
		Assert.True(Star("0", 1));
		Assert.False(Star("0", 2));

		// With 3 already saved, winning again with 1 star keeps the 3 and does not raise the total
		// a second time.
		PlayerPrefs.SetInt("mission_1", 3);
		Host.Click("0", "loadLevel");
		Host.Click("Missions", "onClickLaunchMission");
		TakeOff();
		Land();
		Assert.NotNull(Find("WinPanel"));
		Assert.Equal(3, PlayerPrefs.GetInt("mission_1"));
		Assert.Equal(stars + 1, Config.STARS);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LostMissionRetriesOrAbortsAndFreeRoamRespawns()
	{
		Start("Menu");
		Launch("0");
		TakeOff();
		Crash();
		// The message has two spaces between the words, and Shown needs the exact text.
		Assert.True(Shown("Mission  Failed"));
		Assert.Equal(new[] { "Retry Mission", "Abort mission", "Home" }, Texts("LostPanel"));
		// Retry removes the mission prefab and returns to the same mission's loading panel; the
		// mission restarts only on onClickLaunchMission.
		Host.Click("Missions", "onClickLostEndRetry");
		Assert.Null(Find("M1-prefab"));
		Assert.Equal("Tutorial", Texts("LoadingPanel")[0]);
		Host.Click("Missions", "onClickLaunchMission");
		Assert.NotNull(Find("M1-prefab"));
		Assert.Equal(Find("StartMission1").transform.Find("SpawnStart").position, Find("Player").transform.position);
		TakeOff();
		Crash();
		Host.Click("Missions", "onClickLostEndAbort");
		Assert.Null(Find("M1-prefab"));
		Assert.NotNull(Find("LevelSelect"));
		// Abort opens level select and sets MissionStep back to 0.
		Assert.Equal(0, Config.MissionStep);

		Start("FreeFlight");
		TakeOff();
		Crash();
		Assert.Equal(new[] { "Respawn", "Home" }, Texts("LostPanel"));
		// In free flight the same handler respawns: the lost panel closes, the controls return and
		// Step is 5, the same value seen after resuming from pause.
		Host.Click("Missions", "onClickLostEndRetry");
		Assert.Null(Find("LostPanel"));
		Assert.NotNull(Find("AllControls"));
		Assert.Equal(5, Config.Step);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void InterstitialsShowOnTheirTurnAfterSceneChanges()
	{
		Start("Menu");
		for (int turn = 1; turn <= 5; turn++)
		{
			Application.LoadLevel("FreeFlight");
			Player.RunFor(1.5f);
			Host.Click("PauseBox", "onClick_Home");
			Player.Frame();
			// turn % 3 == 1 holds only for turns 1 and 4, so an ad is expected on the first return
			// home and on every third one after it.
			Assert.Equal(turn % 3 == 1, Find("Ads") != null);
		}
		Application.LoadLevel("FreeFlight");
		Player.RunFor(1.5f);
		TakeOff();
		Crash();
		Host.Click("Missions", "onClickLostEndRetry");
		Assert.Equal(1, Config.nbMissionJouer);

		// With PubHz at 1, an ad is expected on the very first return home after a fresh Start.
		Config.PubHz = 1;
		Start("Menu");
		Application.LoadLevel("FreeFlight");
		Player.RunFor(1.5f);
		Host.Click("PauseBox", "onClick_Home");
		Player.Frame();
		Assert.NotNull(Find("Ads"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void RetryDuringAMissionReloadsIt()
	{
		Start("Menu");
		Launch("0");
		TakeOff();
		Key();
		Assert.NotNull(Find("RetryMission"));
		// This retry sets the time scale back to 1 and reopens the mission's loading panel;
		// onClick_Retry goes to level select instead.
		Host.Click("PauseBox", "onClick_RetryMission");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("PausePanel"));
		Assert.Null(Find("M1-prefab"));
		Assert.Equal("Tutorial", Texts("LoadingPanel")[0]);
		Host.Click("Missions", "onClickLaunchMission");
		Assert.NotNull(Find("M1-prefab"));
		Assert.Equal(Find("StartMission1").transform.Find("SpawnStart").position, Find("Player").transform.position);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void MarkerReachedInFreeFlightOpensItsBox()
	{
		Start("FreeFlight");
		TakeOff();
		Assert.Contains("Box \"Map\"", GUI.Shown);
		// Touching a mission marker in free flight opens that mission's loading panel and hides
		// the controls.
		Player.Trigger(Find("StartMission3"), Find("Player"));
		Player.Frame();
		Assert.Equal(new[] { "Office Supplies", "Help transport the office supplies" }, Texts("LoadingPanel").Take(2));
		Assert.Null(Find("AllControls"));
		Host.Click("Missions", "onClickLaunchMission");
		Assert.NotNull(Find("M3-prefab"));
		Assert.Equal(Find("StartMission3").transform.Find("SpawnStart").position, Find("Player").transform.position);
		Assert.DoesNotContain("Box \"Map\"", GUI.Shown);
		// A second marker touched during a running mission opens nothing, and the current mission
		// stays 3.
		Player.Trigger(Find("StartMission2"), Find("Player"));
		Player.Frame();
		Assert.Null(Find("LoadingPanel"));
		Assert.Equal(3, Config.currentMISSION.Id);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void EscapeAndThePauseButtonPauseAndResume()
	{
		Start("FreeFlight");
		Key();
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(Find("AllControls"));
		Assert.True(Shown("Pause"));
		Assert.NotNull(Find("Respawn"));
		// The free-flight pause offers Respawn but not AbortMission.
		Assert.Null(Find("AbortMission"));
		Key();
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("AllControls"));
		Assert.Null(Find("PausePanel"));
		Assert.Equal(5, Config.Step);

		// A GUI click near the top-left corner, where GUI coordinates start, also opens the pause
		// panel.
		GUI.QueueClick(new Vector2(5f, 5f));
		Player.Frame();
		Assert.NotNull(Find("PausePanel"));
		Assert.Equal(0f, Time.timeScale);
		Host.Click("PauseBox", "onClick_Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("AllControls"));
		Assert.False(Shown("Pause"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PauseSavesControlModeAndQuality()
	{
		Start("FreeFlight");
		// Kept before pausing because GameObject.Find cannot reach the pad once gyro mode has
		// deactivated it.
		GameObject right = Find("RightPad");
		Key();
		// Each mode is written to disk at once: HARD as 1, GYRO as 2 and EZ as 0.
		Host.Click("PauseBox", "onClick_ControlHARD");
		Assert.Contains("pad\tint\t1\n", Saved());
		Assert.Equal("Control : Mode 2-3", Find("ControlText").GetComponent<Text>().text);
		Host.Click("PauseBox", "onClick_ControlGYRO");
		Assert.Contains("pad\tint\t2\n", Saved());
		Assert.False(right.activeSelf);
		Assert.NotNull(Find("ResetGyro"));
		Host.Click("PauseBox", "onClick_ControlEZ");
		Assert.Contains("pad\tint\t0\n", Saved());
		Assert.True(right.activeSelf);
		Assert.Null(Find("ResetGyro"));

		// Slider values map to the qualities -1, 0 and 1 with the labels Fast, Normal and High;
		// for example, 0.3 is saved as quality -1.
		foreach (var (value, quality, text) in new[] { (0.3f, -1, "Fast"), (0.5f, 0, "Normal"), (0.7f, 1, "High") })
		{
			Find("QualitySlider").GetComponent<Slider>().value = value;
			Host.Click("PauseBox", "onClick_Quality");
			Assert.Contains("quality\tint\t" + quality + "\n", Saved());
			Assert.Equal("Quality : " + text, Find("QualityText").GetComponent<Text>().text);
		}
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PauseLeavesForGarageHomeOrLevelSelect()
	{
		Start("FreeFlight");
		Key();
		Host.Click("PauseBox", "onClick_Garage");
		Assert.Equal("Garage", Player.SceneName);
		Assert.Equal(1f, Time.timeScale);

		Start("FreeFlight");
		Key();
		Host.Click("PauseBox", "onClick_Home");
		Assert.Equal("Menu", Player.SceneName);
		Assert.Equal(1f, Time.timeScale);
		Player.Frame();

		Launch("0");
		TakeOff();
		Key();
		// The pause inside a mission has no Respawn and no Garage button.
		Assert.Null(Find("Respawn"));
		Assert.Null(Find("Garage"));
		Host.Click("PauseBox", "onClick_Retry");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("M1-prefab"));
		Assert.NotNull(Find("LevelSelect"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void HudShowsTheInstructionThenClearsIt()
	{
		Start("Menu");
		Launch("0");
		const string text = "Take off, move to the checkpoints and land on the pad. Try to get stars !";
		Player.Frame();
		Assert.True(Shown("Take off and land on the pad"));
		Assert.False(Shown(text));
		// The long instruction appears about 1 s after launch and is still shown at about 8 s; by
		// about 9.5 s it is gone, while the short one remains.
		Player.RunFor(1f);
		Assert.True(Shown(text));
		Player.RunFor(7f);
		Assert.True(Shown(text));
		Player.RunFor(1.5f);
		Assert.False(Shown(text));
		Assert.True(Shown("Take off and land on the pad"));
	}

	[Fact]
	public void PauseIsRefusedOnTheMenuAndInTheMissionBoxes()
	{
		Start("Menu");
		Key();
		Assert.Null(Find("PausePanel"));
		Launch("0");
		TakeOff();
		Land();
		// Escape is ignored while the win panel shows, and later while the retried mission's
		// loading panel shows; time keeps running.
		Key();
		Assert.Null(Find("PausePanel"));
		Assert.Equal(1f, Time.timeScale);
		Host.Click("Missions", "onClickRetryMission");
		Key();
		Assert.NotNull(Find("LoadingPanel"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LockedMissionOpensOnceEnoughStarsAreSaved()
	{
		Start("Menu");
		Host.Click("Canvas", "onClickLevelSelect");
		// Level 1 is locked with no stars saved: the click leaves level select open and opens no
		// loading panel.
		Host.Click("1", "loadLevel");
		Assert.NotNull(Find("LevelSelect"));
		Assert.Null(Find("LoadingPanel"));
		// One saved star on mission_1 is enough to open level 1.
		PlayerPrefs.SetInt("mission_1", 1);
		Host.Click("1", "loadLevel");
		Assert.Equal("Follow The RC Car", Texts("LoadingPanel")[0]);
	}
}
