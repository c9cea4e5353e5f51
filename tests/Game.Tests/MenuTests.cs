/*
 * Runs the Menu scene through Host and checks what Menu46 shows and saves: the Canvas children
 * active after each button message, the Escape close screen, held scene loads, the level-select
 * pages and the startup stats request. For stats, a separate StatsServer process is started on a
 * free loopback port, and HTTP_PROXY points at that port so the WWW request reaches it. Console
 * output is captured while frames run until a "Stat " line appears, then console, DEBUG and proxy
 * are put back. SavedPrefs reads the file Host.Start pointed PlayerPrefs at, so it holds only what
 * this run wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Found again on each use, so it refers to the Menu46 of the scene loaded now.
	/// </summary>
	static Menu46 Menu => UnityEngine.Object.FindObjectOfType<Menu46>();

	/// <summary>
	/// Names of the Canvas's direct children whose own active flag is set, in child order, for
	/// example { "Menu", "IASi6" }.
	/// </summary>
	static string[] Shown() => GameObject.Find("Canvas").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

	/// <summary>
	/// Stats sets StatOnce false when it wants the startup request, so here it is set true before
	/// loading.
	/// </summary>
	static void Start()
	{
		Config.StatOnce = true;
		Host.Start("Menu");
	}

	/// <summary>
	/// Presses Escape for one frame and reports whether the pre-close panel came up.
	/// </summary>
	static bool EscapeShowsCloseScreen()
	{
		Input.SetKeyDown(KeyCode.Escape);
		Player.Frame();
		return Menu.PreCloseMenu.activeSelf;
	}

	/// <summary>
	/// The Image on a named child of a level button, such as Star1 or missionImage under button
	/// "4".
	/// </summary>
	static Image Part(string button, string part) => GameObject.Find(button).transform.Find(part).GetComponent<Image>();

	[Fact]
	public void MainMenuShowsOnePanelAtATimeAndSavesTheOptions()
	{
		// Both options start off, so the toggles below switch them on and then off again.
		Config.muteAll = false;
		Config.leftHand = false;
		Start();
		Assert.Equal(new[] { "Menu", "IASi6" }, Shown());
		Host.Click("Canvas", "onClickOption");
		Assert.Equal(new[] { "Option" }, Shown());
		Menu.optSound.isOn = true;
		Host.Click("Canvas", "onClickOptionSound");
		Assert.Equal(1, PlayerPrefs.GetInt("muteall"));
		Assert.True(AudioListener.pause);
		Menu.optLefthand.isOn = true;
		Host.Click("Canvas", "onClickOptionLefthand");
		Assert.Equal(1, PlayerPrefs.GetInt("lefthand"));
		Assert.True(Config.leftHand);
		// Before quitting, the prefs are set in memory but not yet in the file. onClickQuitYes
		// writes them out as tab-separated lines of name, type and value.
		Assert.DoesNotContain("muteall", SavedPrefs());
		Host.Click("Canvas", "onClickQuitYes");
		Assert.Contains("muteall\tint\t1", SavedPrefs());
		Assert.Contains("lefthand\tint\t1", SavedPrefs());
		Menu.optSound.isOn = false;
		Host.Click("Canvas", "onClickOptionSound");
		Assert.Equal(0, PlayerPrefs.GetInt("muteall"));
		Assert.False(AudioListener.pause);
		Menu.optLefthand.isOn = false;
		Host.Click("Canvas", "onClickOptionLefthand");
		// The -1 default shows that the key is stored as 0 and is not just missing.
		Assert.Equal(0, PlayerPrefs.GetInt("lefthand", -1));
		Host.Click("Canvas", "onClickBack");
		Assert.Equal(new[] { "Menu", "IASi6" }, Shown());
		Host.Click("Canvas", "onClickAbout");
		Assert.Equal(new[] { "About" }, Shown());
		Host.Click("Canvas", "onClickPub");
		Assert.Equal(new[] { "Pub" }, Shown());
		// Opened from the menu, the ad panel shows its IAS part and not the quit part.
		Assert.True(Menu.uiPubIas.activeSelf);
		Assert.False(Menu.uiPubQuit.activeSelf);
		Host.Click("Canvas", "onClickLevelSelect");
		Assert.Equal(new[] { "LevelSelect" }, Shown());
		// Level select moves the main camera to levelSelectCamPos, and Back returns it to
		// CameraSpawn.
		Assert.Equal(GameObject.Find("levelSelectCamPos").transform.position, Camera.main.transform.position);
		Host.Click("Canvas", "onClickBack");
		Assert.Equal(new[] { "Menu", "IASi6" }, Shown());
		Assert.Equal(GameObject.Find("CameraSpawn").transform.position, Camera.main.transform.position);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void EscapeOpensTheCloseScreenOnlyOnTheIdleMenuAndQuitNoRateAct()
	{
		Start();
		// Escape works on the idle menu. QuitRate stores already_rate = 1, and QuitNo brings back
		// the main menu with options hidden, even after options were opened.
		Assert.True(EscapeShowsCloseScreen());
		Host.Click("Canvas", "onClickQuitRate");
		Assert.Equal(1, PlayerPrefs.GetInt("already_rate"));
		Host.Click("Canvas", "onClickOption");
		Host.Click("Canvas", "onClickQuitNo");
		Assert.True(Menu.uiMenu.activeSelf);
		Assert.False(Menu.uiOption.activeSelf);

		Start();
		// Escape is ignored while a load runs and once a level is chosen, when onMenu is false.
		Host.Click("Canvas", "onClickLoading");
		Assert.False(EscapeShowsCloseScreen());

		Start();
		Host.Click("Canvas", "onClickLevelSelect");
		Host.Click("0", "loadLevel");
		Assert.False(FindMyGame().onMenu);
		Assert.False(EscapeShowsCloseScreen());
		Assert.Empty(Player.Errors);
	}

	static MyGame FindMyGame() => UnityEngine.Object.FindObjectOfType<MyGame>();

	[Fact]
	public void FreeFlightShowsGoOnceTheHeldLoadIsReadyAndPlayActivatesIt()
	{
		Start();
		Host.Click("Canvas", "onClickLoading");
		Assert.Equal(new[] { "Loading" }, Shown());
		// The load is held: at 3.6 seconds the loading button still hides Go, and by 4 seconds Go
		// shows with progress at 0.9, to 3 decimals. Two more seconds still leave the Menu scene
		// until Play activates FreeFlight.
		Player.RunFor(3.6f);
		Assert.False(Menu.BtGo.activeSelf);
		Assert.True(Menu.BtLoading.activeSelf);
		Player.RunFor(0.4f);
		Assert.True(Menu.BtGo.activeSelf);
		Assert.False(Menu.BtLoading.activeSelf);
		Assert.Equal(0.9f, Menu46.loadingLevel.progress, 3);
		Player.RunFor(2f);
		Assert.Equal("Menu", Player.SceneName);
		Host.Click("Canvas", "onClickPlay");
		Player.Frame();
		Assert.Equal("FreeFlight", Player.SceneName);
		Assert.False(FindMyGame().onMenu);
		// After activation the menu Canvas is gone along with the Menu scene.
		Assert.Null(GameObject.Find("Canvas"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void AbortingTheHeldLoadReturnsToTheMenu()
	{
		Start();
		Host.Click("Canvas", "onClickLoading");
		Player.RunFor(4f);
		// Aborting a ready load keeps the Menu scene, shows only Ads at first and returns to Menu
		// with IASi6 after 1.6 seconds.
		Host.Click("Canvas", "onClickPlayAbort");
		Player.Frame();
		Assert.Equal("Menu", Player.SceneName);
		Assert.True(FindMyGame().onMenu);
		Assert.Equal(new[] { "Ads" }, Shown());
		Player.RunFor(1.6f);
		Assert.Equal(new[] { "Menu", "IASi6" }, Shown());
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void GarageLoadsByItselfOnceItsLoadIsReady()
	{
		Start();
		Host.Click("Canvas", "onClickGarage");
		Assert.Equal(new[] { "HangerLoading" }, Shown());
		// Unlike free flight, the garage load switches scene between 3.6 and 4 seconds without a
		// Play click.
		Player.RunFor(3.6f);
		Assert.Equal("Menu", Player.SceneName);
		Player.RunFor(0.4f);
		Assert.Equal("Garage", Player.SceneName);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LevelSelectPagesShowSavedStarsAndLockedMissionsDoNothing()
	{
		Start();
		// Key mission_n lights button n-1: 3 stars on button 0 and 1 on button 1. That makes 4
		// stars, and since starsToUnlock equals position, the test expects button 4 open with its
		// catalogue image and button 5 locked.
		PlayerPrefs.SetInt("mission_1", 3);
		PlayerPrefs.SetInt("mission_2", 1);
		Host.Click("Canvas", "onClickLevelSelect");
		Player.Frame();
		Transform page1 = GameObject.Find("Page1").transform, page2 = GameObject.Find("Page2").transform;
		// Each page holds 12 buttons named by position, 0 to 11 and 12 to 23, while the label
		// shows position + 1, so button 12 reads "13".
		Assert.Equal(Enumerable.Range(0, 12).Select(i => i.ToString()), page1.Cast<Transform>().Select(t => t.name));
		Assert.Equal(Enumerable.Range(12, 12).Select(i => i.ToString()), page2.Cast<Transform>().Select(t => t.name));
		Assert.Equal("13", page2.GetChild(0).Find("missionNumber").GetComponent<Text>().text);
		Assert.True(Part("0", "Star3").enabled);
		Assert.True(Part("1", "Star1").enabled);
		Assert.False(Part("1", "Star2").enabled);
		Assert.False(Part("4", "Star1").enabled);
		Assert.Same(Config.AllMissions[4].missionImage, Part("4", "missionImage").sprite);
		Assert.Equal("locked", Part("5", "missionImage").sprite.name);

		// Clicking a locked mission keeps level select and the menu state. An unlocked one closes
		// level select and makes that catalogue entry current.
		Host.Click("5", "loadLevel");
		Assert.True(Menu.levelSelectMenu.activeSelf);
		Assert.True(FindMyGame().onMenu);
		Host.Click("4", "loadLevel");
		Assert.False(Menu.levelSelectMenu.activeSelf);
		Assert.Same(Config.AllMissions[4], Config.currentMISSION);
		Assert.Empty(Player.Errors);
	}

	/// <summary>
	/// Binding port 0 lets the OS pick a free loopback port. It is read and released so the server
	/// can bind it.
	/// </summary>
	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// Starts the menu with the stats server answering these lines (none: no server) and runs frames until the answer is read.
	static string Stats(params string[] lines)
	{
		int port = FreePort();
		Process server = null;
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		try
		{
			if (lines.Length > 0)
			{
				string dir = AppContext.BaseDirectory;
				// The build configuration is the name two levels above the output folder:
				// ".../bin/Debug/net10.0/" trims to ".../bin/Debug/net10.0", whose parent is
				// ".../bin/Debug", giving "Debug".
				string config = Path.GetFileName(Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)));
				ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
				// Five levels up from tests/Game.Tests/bin/<config>/net10.0 is the folder that
				// holds both tests and stubs. The server dll of the same configuration is run from
				// there.
				info.ArgumentList.Add(Path.GetFullPath(Path.Combine(dir, "../../../../../stubs/StatsServer/bin", config, "net10.0/StatsServer.dll")));
				info.ArgumentList.Add(port.ToString());
				lines.ToList().ForEach(info.ArgumentList.Add);
				server = Process.Start(info);
				// Blocks until the server prints its first line, so the menu starts only after
				// that.
				server.StandardOutput.ReadLine();
			}
			// With no lines no server starts, so the proxy port has nothing behind it and the
			// request fails; the tests expect "Stat Error" then.
			Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + port);
			// Console is captured and DEBUG switched on, so the loop below can wait for the "Stat
			// " line.
			Console.SetOut(log);
			Config.DEBUG = true;
			Config.PubHz = 3;
			Config.PubProvider = 0;
			Config.StatOnce = false;
			Host.Start("Menu");
			// Up to 500 frames 20 ms apart, about 10 seconds plus frame time, give the background
			// WWW request time to end.
			for (int i = 0; i < 500 && !log.ToString().Contains("Stat "); i++)
			{
				Thread.Sleep(20);
				Player.Frame();
			}
			return log.ToString();
		}
		finally
		{
			// This runs even when setup or the wait throws, so later tests get the real console,
			// DEBUG off and no proxy. The server is killed and waited for, so it doesn't outlive
			// the call.
			Console.SetOut(console);
			Config.DEBUG = false;
			Environment.SetEnvironmentVariable("HTTP_PROXY", null);
			if (server != null)
			{
				server.Kill();
				server.WaitForExit();
				server.Dispose();
			}
		}
	}

	/// <summary>
	/// Empty while nothing has been written to the prefs file yet.
	/// </summary>
	static string SavedPrefs() => File.Exists(PlayerPrefs.FilePath) ? File.ReadAllText(PlayerPrefs.FilePath) : "";

	[Fact]
	public void StartupStatsSaveTheAdProviderAndTakeTheAdFrequency()
	{
		// The server answers 7 and 4: the menu logs first-launch success, puts provider 7 into
		// Config and the saved prefs, and takes ad frequency 4.
		Assert.Contains("Stat Ok : FirstLaunch", Stats("7", "4"));
		Assert.Equal(7, Config.PubProvider);
		Assert.Contains("pubprovider\tint\t7", SavedPrefs());
		Assert.Equal(4, Config.PubHz);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void StatsTakeOnlyAnAdFrequencyFromOneToFour()
	{
		// Frequency 1 is taken. With 0 and 5 the answer still counts as OK, but PubHz keeps the 3
		// that Stats set.
		Stats("7", "1");
		Assert.Equal(1, Config.PubHz);
		Assert.Contains("Stat Ok", Stats("7", "0"));
		Assert.Equal(3, Config.PubHz);
		Assert.Contains("Stat Ok", Stats("7", "5"));
		Assert.Equal(3, Config.PubHz);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ABadAnswerEndsTheStatsAndNoServerLogsTheError()
	{
		// An answer that can't be parsed throws a FormatException, which becomes the single Player
		// error, and provider 0 is never saved.
		Stats("busy");
		Assert.Contains("FormatException", Assert.Single(Player.Errors));
		Assert.Equal(0, Config.PubProvider);
		Assert.DoesNotContain("pubprovider", SavedPrefs());

		// With no server the menu logs "Stat Error : " and keeps provider 0 and frequency 3, with
		// no Player error.
		Assert.Contains("Stat Error : ", Stats());
		Assert.Equal(0, Config.PubProvider);
		Assert.Equal(3, Config.PubHz);
		Assert.Empty(Player.Errors);
	}
}
