// The scenes and prefabs that Unity's scene files hold, built in code, and the screen and platform the host sets.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Builds on Player's name registry: Menu and FreeFlight share Level and differ only in the
	/// onMenu flag, Garage is an empty scene, and each catalogue mission gets a prefab builder
	/// keyed by its Id. The screen is set first because the loop below is the first use of Config,
	/// whose static constructor reads the screen size and DPI.
	/// </summary>
	public static void Register(bool desktop)
	{
		// Config turns this into a diagonal of about 1468 pixels: at 96 DPI that is 15.3 inches, a
		// tablet; at 320 DPI it is 4.6 inches, neither tablet, mini tablet nor mini.
		Screen.SetSize(1280, 720, desktop ? 96f : 320f);
		Application.isMobilePlatform = !desktop;
		Player.RegisterScene("Menu", () => Level(true));
		Player.RegisterScene("FreeFlight", () => Level(false));
		Player.RegisterScene("Garage", () => { });
		Player.RegisterPrefab("LevelButton", LevelButton);
		for (int i = 0; i < Config.AllMissions.Count; i++)
		{
			// A fresh copy per iteration; capturing i itself would give every builder the final
			// loop value, Count.
			int pos = i;
			Player.RegisterPrefab("mission/M" + Config.AllMissions[i].Id + "-prefab", () => MissionPrefab(pos));
		}
	}

	/// <summary>
	/// Six missions per row, 400 units apart from (-1000, -600); pos 7 gives x -600 (7 % 6 = 1) and
	/// z -200 (7 / 6 = 1).
	/// </summary>
	static Vector3 MissionPos(int pos)
	{
		return new Vector3(-1000f + (pos % 6) * 400f, 0f, -600f + (pos / 6) * 400f);
	}

	/// <summary>
	/// Builds every object of a level in one pass: camera and spawn markers, the player with all
	/// its scripts, HUD controls, ground and water, stars, one start trigger per mission, then the
	/// menu canvas and the dialogs.
	/// </summary>
	static void Level(bool onMenu)
	{
		// Same spot as CameraSpawn: 12 units behind the player spawn and 4 up.
		GameObject cam = At(Obj("Main Camera", null, typeof(Camera), typeof(CameraMove), typeof(Write), typeof(ControlSettings)), 0, 4, -1212);
		cam.tag = "MainCamera";
		At(Obj("PlayerSpawn", null), 0, 0, -1200);
		At(Obj("CameraSpawn", null), 0, 4, -1212).transform.LookAt(new Vector3(0, 1, -1200));
		At(Obj("levelSelectCamPos", null), 0, 40, -1260).transform.LookAt(new Vector3(0, 0, -1200));

		GameObject player = At(Obj("Player", null, typeof(Rigidbody), typeof(BoxCollider), typeof(MyGame), typeof(InputTactil), typeof(InputClavier), typeof(InputGyro), typeof(PlayerMoveCopter2), typeof(HelicopterController), typeof(Ombre), typeof(CarPhysics)), 0, 0, -1200);
		// Layer 8 is the layer AIMain checks before reporting a traffic hit.
		player.layer = 8;
		Sound(player, "rotor", 4f, true);
		player.GetComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 4f);
		MyGame game = player.GetComponent<MyGame>();
		// The menu scene reuses the level but with pausing disabled.
		game.onMenu = onMenu;
		game.canPause = !onMenu;
		game._CameraMove = cam.GetComponent<CameraMove>();
		At(Obj("PlayerLadder", player), 0, -0.5f, 0);
		Sound(Obj("Sparks", player, typeof(ParticleEmitter), typeof(SparksEffect)), "sparks", 1f, true);
		// Sparks are off at start; the emitter found is the one on the Sparks child.
		player.GetComponentInChildren<ParticleEmitter>().emit = false;

		GameObject gui = Obj("GuiControl", null, typeof(ManageGUI), typeof(ToolAltitude));
		gui.GetComponent<ToolAltitude>().altimeter = Tex("altimeter");
		gui.GetComponent<ToolAltitude>().smallneedletexture = Tex("smallneedle");
		GameObject controls = Obj("AllControls", null);
		Obj("LeftPad", controls, typeof(GUITexture), typeof(GuiPadXY));
		Obj("RightPad", controls, typeof(GUITexture), typeof(GuiPadXY));
		Obj("SecondButton", controls, typeof(GUITexture), typeof(GuiButton));
		Obj("CenterPad", controls, typeof(GUITexture), typeof(GuiPad));
		Obj("MapButton", controls, typeof(GuiButtonRect), typeof(MapGui));

		// One unit thick and centred 0.5 below zero, so the ground's top face is at y 0, the spawn
		// height.
		Solid(At(Obj("Ground", null), 0, -0.5f, 0), 3000, 1, 3000);
		// Layer 4 is Unity's built-in Water layer. Its top face is at y 0.2, covering x 800 to
		// 1400 and z -1500 to -900.
		Solid(At(Obj("Water", null), 1100, -0.3f, -1200), 600, 1, 600).layer = 4;
		Obj("Terrain", null, typeof(Terrain));
		GameObject shadow = Obj("OmbreParent", null);
		Obj("OmbreRotate", shadow, typeof(MeshRenderer));
		Obj("DustHeli", shadow, typeof(ParticleSystem));
		Obj("WatterPlane", null, typeof(ParticleEmitter));
		Obj("Fps", null, typeof(Fps), typeof(ManageQuality), typeof(ManageObject));
		Obj("Admob", null, typeof(AdmobController));
		Sound(Obj("ClicButton", null), "clic", 0.2f, false);
		GameObject ads = Obj("IASAdvertWinLost", null, typeof(GUITexture));
		GameObject stars = Obj("MainStars", null, typeof(StarsMain));
		for (int i = 1; i <= 10; i++)
		{
			// Ten stars on a diagonal: BonusStar1 at (-740, 20, 210) through BonusStar10 at (700,
			// 20, -600).
			At(Obj("BonusStar" + i, stars, typeof(MeshRenderer)), -900 + i * 160, 20, 300 - i * 90);
		}

		GameObject missions = Obj("Missions", null, typeof(ManageMission));
		Sound(missions, "missionstart", 1f, false);
		for (int i = 0; i < Config.AllMissions.Count; i++)
		{
			Vector3 p = MissionPos(i);
			// Placed with MissionPos(i), the same point Root gives the mission prefab of the same
			// index, so each prefab is laid out around its start trigger.
			GameObject s = Trigger(At(Obj("StartMission" + (i + 1), missions, typeof(SphereCollider), typeof(StartMission)), p.x, p.y, p.z));
			s.GetComponent<SphereCollider>().radius = 10f;
			StartMission sm = s.GetComponent<StartMission>();
			// ID counts from 1 and nbMission from 0: the first mission has ID 1 and nbMission 0.
			sm.ID = i + 1;
			sm.nbMission = i;
			sm.SpawnStart = Obj("SpawnStart", s).transform;
			sm.ReSpawn = At(Obj("ReSpawn", s), 0, 0, -30).transform;
			sm.HideObject_M = new GameObject[0];
		}
		// The first StartMission in hierarchy order becomes the tutorial; this needs at least one
		// catalogue mission, or the [0] index throws.
		missions.GetComponent<ManageMission>().TutorialMission = missions.GetComponentsInChildren<StartMission>()[0];

		MenuCanvas();
		// The same advert object is handed to both the pause and the lost dialogs.
		Dialogs(ads);
	}

	/// <summary>
	/// Builds the menu canvas and stores each panel and widget in its Menu46 field; only the Menu
	/// panel starts active, so the others stay out of reach of GameObject.Find until shown.
	/// </summary>
	static void MenuCanvas()
	{
		GameObject canvas = Obj("Canvas", null, typeof(Menu46));
		Sound(canvas, "music", 120f, true);
		Menu46 menu = canvas.GetComponent<Menu46>();
		GameObject m = menu.uiMenu = Panel("Menu", canvas, true);
		menu.KMtext = Txt("KMText", m, "");
		menu.Speedtext = Txt("SpeedText", m, "");
		menu.Startext = Txt("StarText", m, "");
		menu.StarNbLabel = Txt("StarNbLabel", m, "");
		Btn("Play", m, "Free Flight");
		Btn("Missions", m, "Missions");
		Btn("Options", m, "Options");
		Btn("About", m, "About");
		Btn("Garage", m, "Garage");
		GameObject o = menu.uiOption = Panel("Option", canvas, false);
		menu.optSound = Tog("Sound", o, "Mute sound");
		menu.optLefthand = Tog("LeftHand", o, "Left hand");
		Btn("Back", o, "Back");
		Txt("AboutText", menu.uiAbout = Panel("About", canvas, false), "Helicopter, a flying game");
		menu.uiPub = Panel("Pub", canvas, false);
		// PubIas starts active but inside the inactive Pub panel, so it appears only once Pub is
		// shown; QuitYN and QuitYNR inside PubQuit follow the same pattern.
		Txt("PubText", menu.uiPubIas = Panel("PubIas", menu.uiPub, true), "More games");
		menu.uiPubQuit = Panel("PubQuit", menu.uiPub, false);
		menu.uiPubQuitYN = Panel("QuitYN", menu.uiPubQuit, true);
		Btn("Yes", menu.uiPubQuitYN, "Quit");
		Btn("No", menu.uiPubQuitYN, "Stay");
		menu.uiPubQuitYNR = Panel("QuitYNR", menu.uiPubQuit, false);
		Btn("Rate", menu.uiPubQuitYNR, "Rate us");
		GameObject l = menu.uiLoading = Panel("Loading", canvas, false);
		menu.Loading = Txt("LoadingText", l, "LOADING");
		// BtGo and BtLoading share the Loading panel and both start active within it.
		menu.BtGo = Btn("BtGo", l, "Go");
		menu.BtLoading = Btn("BtLoading", l, "Please wait");
		Txt("HangerText", menu.uiHangerLoading = Panel("HangerLoading", canvas, false), "Loading the garage");
		Txt("AdsText", menu.uiAds = Panel("Ads", canvas, false), "Advert");
		menu.IASi6 = Obj("IASi6", canvas, typeof(GUITexture));
		Txt("WinText", menu.winScreen = Panel("WinScreen", canvas, false), "You win");
		Txt("LoseText", menu.loseScreen = Panel("LoseScreen", canvas, false), "You lose");
		GameObject select = menu.levelSelectMenu = Panel("LevelSelect", canvas, false);
		GameObject pages = UI("Pages", select);
		// Two level pages, each loading the button prefab by the name Register gives to
		// LevelButton and each with its own locked sprite.
		for (int i = 1; i <= 2; i++)
		{
			LevelPage page = UI("Page" + i, pages, typeof(LevelPage)).GetComponent<LevelPage>();
			page.buttonPrefab = (GameObject)Resources.Load("LevelButton");
			page.lockedImage = Spr("locked");
		}
		Btn("Back", select, "Back");
		GameObject close = menu.PreCloseMenu = Panel("PreCloseMenu", canvas, false);
		Txt("CloseText", close, "Leave the game ?");
		Btn("Yes", close, "Quit");
	}

	/// <summary>
	/// Builds the in-game dialogs: four dialog scripts on children of Dialogs, and an inactive
	/// DialogCanvas whose panels ManageDialog and those scripts reference. The dialog scripts take
	/// arrays, filled here with one element each.
	/// </summary>
	static void Dialogs(GameObject ads)
	{
		GameObject dialogs = Obj("Dialogs", null, typeof(ManageDialog));
		PauseGui pause = Obj("PauseBox", dialogs, typeof(PauseGui)).GetComponent<PauseGui>();
		WinGui win = Obj("WinBox", dialogs, typeof(WinGui)).GetComponent<WinGui>();
		GameObject lostBox = Obj("LostBox", dialogs, typeof(LostGui));
		Sound(lostBox, "lost", 1f, false);
		LostGui lost = lostBox.GetComponent<LostGui>();
		LoadingMissionGui loading = Obj("LoadingMissionBox", dialogs, typeof(LoadingMissionGui)).GetComponent<LoadingMissionGui>();
		ManageDialog md = dialogs.GetComponent<ManageDialog>();
		GameObject canvas = md.Canvas = Panel("DialogCanvas", dialogs, false);

		// Every panel under DialogCanvas starts inactive, so Show lists none of them until the
		// canvas is activated.
		GameObject p = md.PauseUI = Panel("PausePanel", canvas, false);
		Txt("PauseTitle", p, "Pause");
		pause.textQuality = new[] { Txt("QualityText", p, "") };
		pause.sliderQuality = new[] { UI("QualitySlider", p, typeof(Slider)).GetComponent<Slider>() };
		pause.textControl = new[] { Txt("ControlText", p, "") };
		// The three control buttons each give their Image to the pause script; the gyro button is
		// also kept as a whole object.
		GameObject ez = Btn("CtrlJoystick", p, "Joystick"), hard = Btn("CtrlMode23", p, "Mode 2-3"), gyro = Btn("CtrlGyro", p, "Gyro");
		pause.imgCtrlButton = new[] { ez.GetComponent<Image>() };
		pause.imgCtrlWheel = new[] { hard.GetComponent<Image>() };
		pause.imgCtrlGyro = new[] { gyro.GetComponent<Image>() };
		pause.buttonGyro = new[] { gyro };
		pause.buttonResetGyro = new[] { Btn("ResetGyro", p, "Reset gyro") };
		// The gyro tutorial panel starts hidden and holds its own text.
		pause.tutorialGyro = new[] { Panel("GyroTutorial", p, false) };
		Txt("GyroTutorialText", pause.tutorialGyro[0], "Tilt the phone to fly");
		pause.ctrlEZ1 = Spr("ctrlEZ1");
		pause.ctrlEZ2 = Spr("ctrlEZ2");
		pause.ctrlHARD1 = Spr("ctrlHARD1");
		pause.ctrlHARD2 = Spr("ctrlHARD2");
		pause.ctrlGYRO1 = Spr("ctrlGYRO1");
		pause.ctrlGYRO2 = Spr("ctrlGYRO2");
		Btn("Resume", p, "Resume");
		pause.buttonRespawn = Btn("Respawn", p, "Respawn");
		pause.buttonRetryMission = Btn("RetryMission", p, "Retry mission");
		pause.buttonAbortMission = Btn("AbortMission", p, "Abort mission");
		pause.buttonGarage = Btn("Garage", p, "Garage");
		Btn("Home", p, "Home");
		pause.IASi6 = ads;

		GameObject w = md.WinUI = Panel("WinPanel", canvas, false);
		Txt("WinTitle", w, "Mission Complete");
		win.myScore = Txt("Score", w, "");
		win.myStars = new[] { UI("Star1", w, typeof(Image)), UI("Star2", w, typeof(Image)), UI("Star3", w, typeof(Image)) };
		Btn("Continue", w, "Continue");
		Btn("Retry", w, "Retry");

		GameObject f = md.LostUI = Panel("LostPanel", canvas, false);
		// GetChild(0) is the Text child that Btn creates, so myRetry is the Retry button's label
		// rather than the button.
		lost.myRetry = Btn("Retry", f, "Retry").transform.GetChild(0).GetComponent<Text>();
		lost.myBTAbortMission = Btn("AbortMission", f, "Abort mission");
		Btn("Home", f, "Home");
		lost.IASi6 = ads;

		GameObject b = md.LoadingMission = Panel("LoadingPanel", canvas, false);
		// MissionPanel starts active and RefuelPanel hidden, both inside the inactive
		// LoadingPanel.
		GameObject mp = loading.MissionPanel = Panel("MissionPanel", b, true);
		loading.myLine1 = Txt("Line1", mp, "");
		loading.myLine2 = Txt("Line2", mp, "");
		loading.myStar2 = Txt("Star2", mp, "");
		loading.myStar3 = Txt("Star3", mp, "");
		Btn("Go", mp, "Go");
		GameObject rp = loading.RefuelPanel = Panel("RefuelPanel", b, false);
		Txt("RefuelText", rp, "Out of fuel");
		Btn("Refuel", rp, "Refuel");
	}

	/// <summary>
	/// Built with no parent, as a root object with a number text, a mission image and three star
	/// images as children.
	/// </summary>
	static GameObject LevelButton()
	{
		GameObject b = UI("LevelButton", null, typeof(Image), typeof(Button), typeof(loadLevelButton));
		Txt("missionNumber", b, "");
		UI("missionImage", b, typeof(Image));
		for (int i = 1; i <= 3; i++)
		{
			UI("Star" + i, b, typeof(Image));
		}
		return b;
	}

	/// <summary>
	/// Shared start of every mission prefab: a root named after the mission Id at MissionPos(pos),
	/// with an EndMission landing pad 80 units ahead whose 8 by 2 by 8 box is a trigger. The pad's
	/// Clignote is handed back through pad so callers can move it or turn off its warning.
	/// </summary>
	static GameObject Root(int pos, out Clignote pad)
	{
		GameObject root = Obj("M" + Config.AllMissions[pos].Id + "-prefab", null);
		root.transform.position = MissionPos(pos);
		// Trigger needs the BoxCollider added here; it also moves the pad to layer 2.
		GameObject end = Trigger(At(Obj("EndMission", root, typeof(BoxCollider), typeof(MeshRenderer), typeof(EndMission), typeof(Clignote)), 0, 0, 80));
		end.GetComponent<BoxCollider>().size = new Vector3(8, 2, 8);
		pad = end.GetComponent<Clignote>();
		pad.colorWarn = Color.red;
		return root;
	}

	/// <summary>
	/// Picks extra content by the mission's Type. Type 5 gets only the root and pad; every other
	/// type gets a Mission child with a sound, and types 33, 35, 8, 39, 41 and 40 add their own
	/// script and objects, while other types stop there.
	/// </summary>
	static GameObject MissionPrefab(int pos)
	{
		OneMission m = Config.AllMissions[pos];
		Clignote pad;
		GameObject root = Root(pos, out pad);
		GameObject end = pad.gameObject;
		if (m.Type == 5)
		{
			return root;
		}
		GameObject mission = Obj("Mission", root);
		Sound(mission, "mission", 1f, false);
		if (m.Type == 33)
		{
			mission.AddComponent<CheckMain>();
		}
		else if (m.Type == 35)
		{
			mission.AddComponent<CanadairMain>();
		}
		else if (m.Type == 8)
		{
			// Follow mission: the car starts 20 ahead and drives to CarTarget at 400, where
			// StopCheck waits; the end pad is moved to 420, just past the target.
			FollowCar follow = mission.AddComponent<FollowCar>();
			CarAIControlLighto car = At(Obj("RCCar", root, typeof(BoxCollider), typeof(MeshRenderer), typeof(CarAIControlLighto)), 0, 0, 20).GetComponent<CarAIControlLighto>();
			car.target = At(Obj("CarTarget", root), 0, 0, 400).transform;
			follow.aiCar = car.transform;
			follow.DistanceFailed = 100f;
			follow.stopCheck = Trigger(At(Obj("StopCheck", mission, typeof(BoxCollider), typeof(FollowCarStop)), 0, 0, 400));
			end.transform.localPosition = new Vector3(0, 0, 420);
		}
		else if (m.Type == 39)
		{
			DockerBoat docker = mission.AddComponent<DockerBoat>();
			docker.audioOk = Sound(Obj("AudioOk", mission), "ok", 1f, false);
			GameObject all = Obj("AllMagnet", root);
			for (int i = 1; i <= 3; i++)
			{
				// Boxes at x -5, 0 and 5; only Box1 has canFlip set.
				Can(At(Obj("Box" + i, all), -10 + i * 5, 0, 40)).GetComponent<CanMagnet>().canFlip = i == 1;
			}
			docker.myAimant = Magnet(root);
			docker.CameraFirstPos = At(Obj("CameraFirstPos", root), 20, 10, 20).transform;
			// The drop zone, 10 by 4 by 10, sits at (0, 5, 80), where the end pad is moved below.
			Trigger(At(Obj("DropZone", mission, typeof(BoxCollider), typeof(DockerBend)), 0, 5, 80)).GetComponent<BoxCollider>().size = new Vector3(10, 4, 10);
			docker.slowModeGrab = Trigger(At(Obj("SlowGrab", mission, typeof(BoxCollider), typeof(DockerBslow)), 0, 0, 40));
			docker.slowModeDrop = Trigger(At(Obj("SlowDrop", mission, typeof(BoxCollider), typeof(DockerBslow)), 0, 5, 80));
			// SlowDrop is told apart from SlowGrab by ID 1; SlowGrab keeps the component's
			// default.
			docker.slowModeDrop.GetComponent<DockerBslow>().ID = 1;
			Trigger(At(Obj("Star1", mission, typeof(SphereCollider), typeof(DockerBstar)), -20, 8, 60));
			Trigger(At(Obj("Star2", mission, typeof(SphereCollider), typeof(DockerBstar)), 20, 8, 60));
			end.transform.localPosition = new Vector3(0, 5, 80);
			// Types 39, 41 and 40, and the wreck mission, switch the pad's warning off; the other
			// types keep Clignote's default.
			pad.isWarning = false;
		}
		else if (m.Type == 41)
		{
			RadarMission radar = mission.AddComponent<RadarMission>();
			radar.audioOk = Sound(Obj("AudioOk", mission), "ok", 1f, false);
			GameObject toy = Can(At(Obj("Toy", root, typeof(CarAIControlLighto)), 150, 0, 200));
			// The toy stays put: driving is off and no target is set. The beacon sits on the same
			// point, with rings at heights 0, 6 and 12.
			toy.GetComponent<CarAIControlLighto>().driving = false;
			radar.aicar = toy.GetComponent<CarAIControlLighto>();
			radar.bodyFix = toy.GetComponent<Renderer>();
			Beacon beacon = Trigger(At(Obj("Beacon", root, typeof(SphereCollider), typeof(Beacon)), 150, 0, 200)).GetComponent<Beacon>();
			beacon.maxY = 20f;
			for (int i = 0; i < 3; i++)
			{
				At(Obj("Ring" + i, beacon.gameObject, typeof(MeshRenderer), typeof(BeaconRing)), 0, i * 6, 0);
			}
			radar.minDistance = 30f;
			radar.speedAdd = 10f;
			GameObject ui = UI("MissionCanvas", root);
			radar.Radar = UI("Radar", ui, typeof(Image));
			radar.targetUI = UI("TargetUI", ui, typeof(Image), typeof(captureTargeto));
			radar.capture = radar.targetUI.GetComponent<captureTargeto>();
			// The magnet built here goes to NoEscapeMagnet, not to RadarMission.
			mission.AddComponent<NoEscapeMagnet>().myAimant = Magnet(root);
			pad.isWarning = false;
		}
		else if (m.Type == 40)
		{
			NoEscapeRocket rocket = mission.AddComponent<NoEscapeRocket>();
			rocket.audioOk = Sound(Obj("AudioOk", mission), "ok", 1f, false);
			newTankMovement tank = At(Obj("Tank", root, typeof(BoxCollider), typeof(MeshRenderer), typeof(newTankMovement)), 0, 0, 20).GetComponent<newTankMovement>();
			GameObject path = Obj("TankPath", root);
			// The tank's path starts where the tank stands, then goes to two points 12 units to
			// each side and 16 further on.
			tank.targets = new[] { At(Obj("P1", path), 0, 0, 20).transform, At(Obj("P2", path), 12, 0, 36).transform, At(Obj("P3", path), -12, 0, 36).transform };
			tank.missionManager = rocket;
			rocket.tank = tank.transform;
			pad.isWarning = false;
		}
		return root;
	}

	// The wreck mission (type 37), which no catalogue mission uses: carry the wreck from the grab zone to the yard.
	public static GameObject WreckPrefab(int pos)
	{
		Clignote pad;
		GameObject root = Root(pos, out pad);
		// Pad at 200 and ForcePosHeli at 210; the grab zone, 60 by 30 by 60, surrounds the wreck
		// at z 60, the drop zone and the 12 by 4 by 12 yard share z 150, and Star1 sits between
		// them at 105.
		pad.transform.localPosition = new Vector3(0, 0, 200);
		pad.isWarning = false;
		GameObject mission = Obj("Mission", root);
		Sound(mission, "mission", 1f, false);
		WreckMain wreck = mission.AddComponent<WreckMain>();
		wreck.audioOk = Sound(Obj("AudioOk", mission), "ok", 1f, false);
		// AllMagnet is created inline as the wreck's parent under the root.
		Can(At(Obj("Wreck", Obj("AllMagnet", root)), 0, 0, 60));
		wreck.myAimant = Magnet(root);
		wreck.myBeacon = At(Obj("Beacon", root, typeof(MeshRenderer)), 0, 10, 60);
		wreck.beaconPos2 = At(Obj("BeaconYard", root), 0, 10, 150).transform;
		wreck.CameraFirstPos = At(Obj("CameraFirstPos", root), 20, 10, 30).transform;
		wreck.ForcePosHeli = At(Obj("ForcePosHeli", root), 0, 0, 210).transform;
		wreck.SlowModeGrab = Zone(At(Obj("SlowGrab", mission, typeof(BoxCollider), typeof(WreckSlowmode)), 0, 0, 60), 60, 30, 60);
		// SlowDrop gets ID 1 to set it apart from SlowGrab.
		Zone(At(Obj("SlowDrop", mission, typeof(BoxCollider), typeof(WreckSlowmode)), 0, 0, 150), 60, 30, 60).GetComponent<WreckSlowmode>().ID = 1;
		Zone(At(Obj("Yard", mission, typeof(BoxCollider), typeof(WreckEnd)), 0, 0, 150), 12, 4, 12);
		Trigger(At(Obj("Star1", mission, typeof(SphereCollider), typeof(WreckStar)), 0, 8, 105));
		return root;
	}

	// The bridge dodge mission (type 29), which no catalogue mission uses: cross the bridge through the traffic.
	public static GameObject DodgePrefab(int pos)
	{
		Clignote pad;
		GameObject root = Root(pos, out pad);
		pad.transform.localPosition = new Vector3(0, 0, 200);
		GameObject mission = Obj("Mission", root);
		Sound(mission, "hit", 1f, false);
		DodgeMain dodge = mission.AddComponent<DodgeMain>();
		// BalloonExplode has no parent, so it is a scene root rather than part of the mission
		// prefab.
		dodge.balloonExplode = Obj("BalloonExplode", null, typeof(ParticleSystem), typeof(DestroyTime)).transform;
		for (int i = 1; i <= 2; i++)
		{
			// Car1 starts at (-3, 0, 120) and Car2 at (3, 0, 180); each drives back towards a
			// target at z 0 in its own lane, on a kinematic rigidbody.
			GameObject car = At(Obj("Car" + i, root, typeof(BoxCollider), typeof(Rigidbody), typeof(MeshRenderer), typeof(AIMain), typeof(CarAIControlLighto)), i * 6 - 9, 0, 60 + i * 60);
			car.GetComponent<Rigidbody>().isKinematic = true;
			car.GetComponent<CarAIControlLighto>().target = At(Obj("Car" + i + "Target", root), i * 6 - 9, 0, 0).transform;
		}
		// Fall zones 20 wide at x -16 and 16, so they cover x -26 to -6 and 6 to 26, and z -10 to
		// 210 along the crossing.
		Zone(At(Obj("FallLeft", root, typeof(BoxCollider), typeof(FallBridge)), -16, 0, 100), 20, 40, 220);
		Zone(At(Obj("FallRight", root, typeof(BoxCollider), typeof(FallBridge)), 16, 0, 100), 20, 40, 220);
		return root;
	}

	/// <summary>
	/// The object must already carry a BoxCollider, which Trigger marks and this sizes.
	/// </summary>
	static GameObject Zone(GameObject go, float x, float y, float z)
	{
		Trigger(go).GetComponent<BoxCollider>().size = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The mass is read after CanMagnet is added, so it is CanMagnet's massGround as initialised
	/// when the component is created.
	/// </summary>
	static GameObject Can(GameObject go)
	{
		go.tag = "Aimant";
		go.layer = 11;
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>().isKinematic = true;
		go.AddComponent<MeshRenderer>();
		Sound(go, "impact", 0.5f, false);
		CanMagnet can = go.AddComponent<CanMagnet>();
		go.GetComponent<Rigidbody>().mass = can.massGround;
		return go;
	}

	/// <summary>
	/// A kinematic Cable under the root with the Magnet 4 units below it on layer 14; the returned
	/// Aimant knows the cable as firstJoin.
	/// </summary>
	static Aimant Magnet(GameObject root)
	{
		GameObject cable = Obj("Cable", root, typeof(Rigidbody));
		cable.GetComponent<Rigidbody>().isKinematic = true;
		GameObject magnet = At(Obj("Magnet", cable, typeof(SphereCollider), typeof(Rigidbody), typeof(Aimant)), 0, -4, 0);
		magnet.GetComponent<Rigidbody>().isKinematic = true;
		magnet.layer = 14;
		Sound(magnet, "magnet", 0.5f, false);
		Aimant aimant = magnet.GetComponent<Aimant>();
		aimant.firstJoin = cable.transform;
		return aimant;
	}

	/// <summary>
	/// Components are added as the object is created. SetParent with false keeps the local
	/// transform values, so At afterwards sets a position relative to the parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	}

	/// <summary>
	/// RectTransform comes first so the object is a UI element before its other components are
	/// added.
	/// </summary>
	static GameObject UI(string name, GameObject parent, params Type[] components)
	{
		return Obj(name, parent, new[] { typeof(RectTransform) }.Concat(components).ToArray());
	}

	/// <summary>
	/// Local position: for a root object this equals the world position; for a child it is measured
	/// from the parent.
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Solid(GameObject go, float x, float y, float z)
	{
		go.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Precondition: the object already has a collider. Layer 2 is Unity's built-in Ignore Raycast
	/// layer.
	/// </summary>
	static GameObject Trigger(GameObject go)
	{
		go.GetComponent<Collider>().isTrigger = true;
		go.layer = 2;
		return go;
	}

	/// <summary>
	/// The clip holds seconds times 44100 mono samples at 44.1 kHz: 4 seconds gives 176,400
	/// samples, the 120-second music 5,292,000.
	/// </summary>
	static AudioSource Sound(GameObject go, string clip, float seconds, bool loop)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = AudioClip.Create(clip, (int)(seconds * 44100), 1, 44100, false);
		source.loop = loop;
		return source;
	}

	/// <summary>
	/// The active state is set after all components exist, so an inactive panel is built whole but
	/// hidden.
	/// </summary>
	static GameObject Panel(string name, GameObject parent, bool active)
	{
		GameObject go = UI(name, parent, typeof(Image));
		go.SetActive(active);
		return go;
	}

	static Text Txt(string name, GameObject parent, string text)
	{
		Text t = UI(name, parent, typeof(Text)).GetComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The label is a child named Text; LostGui's Retry label relies on it being child 0.
	/// </summary>
	static GameObject Btn(string name, GameObject parent, string label)
	{
		GameObject b = UI(name, parent, typeof(Image), typeof(Button));
		Txt("Text", b, label);
		return b;
	}

	static Toggle Tog(string name, GameObject parent, string label)
	{
		GameObject t = UI(name, parent, typeof(Toggle));
		Txt("Label", t, label);
		return t.GetComponent<Toggle>();
	}

	static Texture2D Tex(string name)
	{
		Texture2D t = new Texture2D(1, 1);
		t.name = name;
		return t;
	}

	/// <summary>
	/// The sprite spans the whole 1 by 1 texture with its pivot at the centre.
	/// </summary>
	static Sprite Spr(string name)
	{
		Sprite s = Sprite.Create(Tex(name), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}
}
