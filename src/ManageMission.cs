/*
 * Drives the mission life cycle on the map. Awake looks up the player, GUI panels, camera and
 * mission markers by name once. After that, the class moves Config.Step and Config.MissionStep as
 * a mission is chosen (PreLaunchMission), started (onClickLaunchMission), won, lost, retried or
 * ended. MissionStep is 1 while the loading panel is up, 2 once a mission runs, 3 after a win and
 * 0 after a respawn or ending; the retry-after-loss path branches on that value. Mission scenery
 * is a Resources prefab instantiated on launch and found by name for removal. SetupMission(true)
 * saves heli and camera settings that SetupMission(false) restores, so the two calls must pair up
 * around each run.
 */
using UnityEngine;

public class ManageMission : MonoBehaviour {

	/// <summary>
	/// Every StartMission under this object, collected once in Awake. The int overload of
	/// PreLaunchMission indexes into this array, and ActiveAllMissions toggles these markers.
	/// </summary>
	private StartMission[] allMission;
	
	public Material StarOn;
	public Material StarOff;
	
	private PlayerMoveCopter2 playerMove;
	private LoadingMissionGui myLoadingMissionGui;
	private WinGui myWinGui;
	private LostGui myLostGui;
	
	public StartMission currentMissionStart;
	
	private GameObject allControl;
	
	private Quaternion lastRot;
	private Vector3 lastPos;
	
	
	private Transform myPlayer;
	private Write myWrite;
	private MapGui myMap;
	private HelicopterController myHeli;
	private StarsMain starsMain;
	/// <summary>
	/// tabStar[i] holds the PlayerPrefs value stored under mission_&lt;Id&gt; for
	/// Config.AllMissions[i], or 0 when nothing was saved. Its length is fixed in Awake from the
	/// mission count at that moment.
	/// </summary>
	public int[] tabStar; //save all star we have won
	
	private CameraMove myCam;
	private GameObject secondButton;
	
	
	public GameObject Radar1;
	public GameObject Radar2;
	
	public GameObject Radar3;
	
	public StartMission TutorialMission;
	
	public Camera GameCamera;
	
	
	[Header("DEBUG")]
	
	public bool DirectLaunch;		//---------------------DEBUG
	public StartMission TestMission;	// mission to test -----------DEBUG
	
	public bool DontSpawnMission; //don't use the first landing
	
	public bool DirectWin;
	public bool DirectLost;
	
	
	public bool forceTutorial;
    //FORCE MISSION TUTORIAL - for testing
	
	
	
	//================================================
	ManageGUI myGui;
	
	
	void Awake(){

		if(forceTutorial){
			// forceTutorial only sets the flag; Start then takes its tutorial branch unless
			// DirectLaunch is also set, since DirectLaunch is checked first.
			Config.missionTutorial = true;
		}
		
		
		
		// GameObject.Find returns only active objects and null for an unknown name. Each lookup
		// below therefore throws when its object is missing or inactive as the scene loads.
		myMap = (GameObject.Find("MapButton").GetComponent("MapGui") as MapGui);
		allMission = this.GetComponentsInChildren<StartMission>();
		
		myPlayer	    = (GameObject.Find("Player")).transform;
		playerMove      = (myPlayer.GetComponent(typeof(PlayerMoveCopter2)) as PlayerMoveCopter2);
		myLoadingMissionGui = (GameObject.Find("LoadingMissionBox").GetComponent("LoadingMissionGui") as LoadingMissionGui);
		myWinGui = (GameObject.Find("WinBox").GetComponent("WinGui") as WinGui);
		myLostGui = (GameObject.Find("LostBox").GetComponent("LostGui") as LostGui);
		allControl = GameObject.Find("AllControls");
		myWrite = (GameObject.Find("Main Camera").GetComponent("Write") as Write);
		myHeli = (myPlayer.GetComponent<HelicopterController>());
		starsMain = (GameObject.Find("MainStars").GetComponent("StarsMain") as StarsMain);
		
		
		myCam = (GameObject.Find("Main Camera").GetComponent("CameraMove") as CameraMove);
		
		secondButton = GameObject.Find("SecondButton");
		
		myGui = (GameObject.Find("GuiControl").GetComponent("ManageGUI") as ManageGUI);
		// The mission list has to be filled before this line, since its Count sizes tabStar.
		tabStar = new int[Config.AllMissions.Count];
		
		
		SetStarTab();
		IAS_Manager.Instance.ResetMainBanners(-1);
		
		// After this call the object is inactive, so later GameObject.Find calls by this name will
		// not locate it.
		GameObject.Find("IASAdvertWinLost").SetActive(false);
		
	}
	
	
	
	
	
	void Start(){
		
		//mission debug
		if(DirectLaunch){
			// Debug path: TestMission is started immediately. Because DirectLaunch stays set,
			// onClickLaunchMission skips loading the mission prefab, and the optional Invoke calls
			// end the run as a win or a loss after 5 seconds.
			currentMissionStart = TestMission;
			
			int getPos = Utils.MissionGetPosFromId(currentMissionStart.ID);						
			Config.currentMISSION = Config.AllMissions[getPos];
			
			Config.nbMission = currentMissionStart.nbMission;
			
			//we can see result test
			if(DirectWin)
				Invoke("WinMission", 5f);
			if(DirectLost)
				Invoke("LostMission", 5f);
			
			onClickLaunchMission();
			
			
		} else if (Config.missionTutorial) {

			// The tutorial starts the same way as a debug launch, but with DirectLaunch off, so
			// its prefab is loaded from Resources.
			currentMissionStart = TutorialMission;
			
			int getPos = Utils.MissionGetPosFromId(currentMissionStart.ID);
			Config.currentMISSION = Config.AllMissions[getPos];
			
			Config.nbMission = currentMissionStart.nbMission;
			
			onClickLaunchMission();
			
			
		} else {
			// SpawnCar(null, false) leaves the player where the scene placed it and only resets
			// state, controls and the mission markers.
			if(!DontSpawnMission)
				SpawnCar(null, false);
		}
		
	}
	
	
	
	
	void SetStarTab(){
		for(int i = 0 ; i < Config.AllMissions.Count ; i++){
			tabStar[i] = PlayerPrefs.GetInt("mission_" + Config.AllMissions[i].Id.ToString(), 0);
		}
		
	}
	
	/// <summary>
	/// First half of a launch: it hides controls, sets Step 8 and MissionStep 1, and records the
	/// chosen mission in currentMissionStart and Config.currentMISSION. It then shows the loading
	/// panel and stores the player's pose so a later SpawnCar(…, true) can return there.
	/// </summary>
	public void PreLaunchMission(StartMission thisMission){
		allControl.SetActive(false);
		
		Config.showGUI = false;
		
		Config.MissionStep = 1;
		Config.Step = 8;
		
		audio.Play();
		
		currentMissionStart = thisMission;
		
		int getPos = Utils.MissionGetPosFromId(thisMission.ID);						
		Config.currentMISSION = Config.AllMissions[getPos];
		
		Config.nbMission = thisMission.nbMission;
		
		playerMove.Reset();
		
		LaunchLoadingMission();
		
		lastRot = myPlayer.rotation;
		lastPos = myPlayer.position;		
		
		
	}
	
	public void PreLaunchMission(int thisMission){
		PreLaunchMission(allMission[thisMission]);
	}
	
	private void LaunchLoadingMission(){
		
		
		//we save position of last copter
		lastRot = myPlayer.rotation;
		lastPos = myPlayer.position;
		
		myHeli.StopSounds();
		
		myLoadingMissionGui.showLoadingMission(true, 0);
		myWrite.Clear();
		
		FindObjectOfType<MyGame>().onMenu = false;
	}
	
	
	/// <summary>
	/// Second half of a launch. It repairs the player and places it at the mission's SpawnStart,
	/// hides the loading panel, and sets Step 5 and MissionStep 2 before loading the mission
	/// scenery and applying the mission's settings.
	/// </summary>
	public void onClickLaunchMission(){
		
		
		FindObjectOfType<MyGame>().offMenu();
		
		playerMove.Repair();
		myPlayer.rotation = currentMissionStart.SpawnStart.rotation;
		myPlayer.position = currentMissionStart.SpawnStart.position;
		
		myLoadingMissionGui.showLoadingMission(false,0);
		
		
		
		ActiveAllMissions(false);
		
		Config.Step = 5;
		Config.MissionStep = 2;
		
		allControl.SetActive(true);
		Config.showGUI = true;
		
		// 999 exceeds ManageQuality's one-second interval, so its next Update raises
		// Config.refreshObjectQuality at once instead of waiting up to a second.
		Config.refreshObjectQualityTime = 999f;
		
		//instantiate all
		if(!DirectLaunch){
			
			
			// The prefab path is built from the ID, so ID 7 loads mission/M7-prefab. The instance
			// is renamed because Instantiate appends "(Clone)", and ClearMission later finds it by
			// this exact name.
			GameObject mission = Instantiate(Resources.Load ("mission/M" + currentMissionStart.ID + "-prefab")) as GameObject;
			
			mission.name = "M" + currentMissionStart.ID + "-prefab";
			
			
		} 

		
			// SetupMission(true) records the defaults that ClearMission restores. If ClearMission
			// ran without it, the restore would apply whatever the old_ fields held from before.
			SetupMission (true);
		
		
		
		
		myMap.isActive = false;
		
		
	}
	
	//Click on Landing to abort the mission
	public void onClickAbortMission(){
		// Aborting reuses the whole win-ending teardown, including the return to level select,
		// then hides the Admob ad if that object exists.
		onClickWinEndMission();
		
		if(GameObject.Find("Admob"))
			GameObject.Find("Admob").GetComponent<AdmobController>().hideAd();
		
		
	}
	/// <summary>
	/// Restores the settings changed at launch, then destroys the instance named in
	/// onClickLaunchMission; both steps read currentMissionStart.
	/// </summary>
	private void ClearMission(){
		
		SetupMission (false);
		Destroy ( GameObject.Find("M" + currentMissionStart.ID + "-prefab") );
		
		myMap.isActive = true;
		
	}
	
	
	/// <summary>
	/// spawnLastPos takes precedence over spawn; with neither, the pose is left unchanged. The
	/// camera height is set 30 above the new position, so a respawn at y 12 gives 42. Velocities
	/// are zeroed so the copter does not carry motion across the teleport.
	/// </summary>
	public void SpawnCar(StartMission spawn, bool spawnLastPos){
		
		if(spawnLastPos){
			myPlayer.rotation = lastRot;
			myPlayer.position = lastPos;
	
			Camera.main.GetComponent<CameraMove>().currentHeight = lastPos.y + 30f;
		} else if(spawn) {
			myPlayer.rotation = spawn.ReSpawn.rotation;
			myPlayer.position = spawn.ReSpawn.position;
		
			Camera.main.GetComponent<CameraMove>().currentHeight = spawn.ReSpawn.position.y + 30f;
		}  
		
		Config.refreshObjectQualityTime = 999f;
		
		myWrite.Clear();
		
		Config.Step = 5;
		Config.MissionStep = 0;
		
		ActiveAllMissions(true);
		
		playerMove.Reset();
		playerMove.Repair();
		
		allControl.SetActive(true);
		Config.showGUI = true;
		
		myPlayer.rigidbody.velocity = Vector3.zero;
		myPlayer.rigidbody.angularVelocity = Vector3.zero;
	}
	
	/// <summary>
	/// A win sets Step 9 and MissionStep 3 and freezes input behind the win panel. The mission
	/// stays loaded until onClickWinEndMission or a retry clears it.
	/// </summary>
	public void WinMission(){
		
		Config.Step = 9;
		Config.MissionStep = 3;
		
		myWinGui.showWin(true);
		
		playerMove.Reset();
		
		allControl.SetActive(false);
		Config.showGUI = false;
		
	}
	
	public void onClickWinEndMission(){
		
		// Clears both static traffic flags so traffic behaves as outside a mission once this
		// ending finishes.
		JalreviaFastTraffic.desibleSpawn = false;
		JalreviaFastTraffic.inMission = false;
		
		myWinGui.showWin(false);
		
		ClearMission();
		
		myWrite.Clear();
		
		Config.Step = 5;
		Config.MissionStep = 0;
		
		
		ActiveAllMissions(true);
		
		allControl.SetActive(true);
		Config.showGUI = true;
		
		
		// Vector3.zero and Quaternion.identity mean "no override". A stored position or rotation
		// is applied once and then reset, so later endings do not reuse it.
		if(Config.ForcePositionCopter != Vector3.zero){
			myPlayer.position = Config.ForcePositionCopter;
			Config.ForcePositionCopter = Vector3.zero;
		}
		if(Config.ForceRotationCopter != Quaternion.identity){
			myPlayer.rotation = Config.ForceRotationCopter;
			Config.ForceRotationCopter = Quaternion.identity;
		}
		
		Config.refreshObjectQualityTime = 999f;
		
		// After the teardown, control returns to the menu on the level-select screen.
		FindObjectOfType<MyGame>().onMenuFunc();
		FindObjectOfType<Menu46>().onClickLevelSelect();
	}
	
	public void LostMission(){
		
		// MissionStep is left as it was. onClickLostEndRetry reads it to tell a loss during a
		// mission (nonzero) from one outside any mission (0).
		Config.Step = 6;
		
		allControl.SetActive(false);
		Config.showGUI = false;
		
		playerMove.Reset();
		
		myLostGui.showLost(true);
		
	}
	
	
	// clickevent of retry button
	
	
	public void onClickLostEndRetry(){
		
		GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
		
		myLostGui.showLost(false);
		
		// A loss during a mission reloads it from the mission's ReSpawn; otherwise the player is
		// reset in place through SpawnCar(null, false).
		if(Config.MissionStep != 0){
			
			RetryMission(false);
			
		} else {
			
			SpawnCar(null, false);
			
		}
		
	}
	
	//clickevent of abort to landing
	public void onClickLostEndAbort(){
		// Clears the traffic flags, hides the loss panel, then ends the mission through the abort
		// path.
		JalreviaFastTraffic.desibleSpawn = false;
		JalreviaFastTraffic.inMission = false;
		
		GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
		myLostGui.showLost(false);
		onClickAbortMission();
	}
	
	// clickevent of retry button WIN
	public void onClickRetryMission(){
		// Retrying from the win panel passes true, so the player's current pose, not the mission's
		// ReSpawn, is stored as the return point.
		GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
		myWinGui.showWin(false);
		RetryMission(true);
	}
	
	
	// clickevent of retry button during a mission
	public void onClickRetryMissionDuringMission(){
		// A retry during play resets movement first and returns the player to the mission's
		// ReSpawn like a retry after a loss.
		GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
		playerMove.Reset();
		RetryMission(false);
	}
	
	/// <summary>
	/// Removes the running mission, then shows the loading panel again with Step 8 and MissionStep
	/// 1, the same state PreLaunchMission sets. It also records the return point: the mission's
	/// ReSpawn when setLastPos is false, the current pose otherwise.
	/// </summary>
	private void RetryMission(bool setLastPos){
		
		ClearMission();
		
		Config.MissionStep = 1;
		Config.Step = 8; //less clear while reload map IMPORTANT 
		
		//we save the position of the start mission if mission failed
		if(currentMissionStart && !setLastPos){
			// When currentMissionStart is not set, the else branch stores the current pose even if
			// setLastPos is false.
			lastRot = currentMissionStart.ReSpawn.rotation;
			lastPos = currentMissionStart.ReSpawn.position;
		} else {
			//else it is retry on win gui
			lastRot = myPlayer.rotation;
			lastPos = myPlayer.position;
		}
		
		myHeli.StopSounds();
		
		myLoadingMissionGui.showLoadingMission(true, 0);
		myWrite.Clear();
		
		allControl.SetActive(false);
		Config.showGUI = false;
		
		Config.refreshObjectQualityTime = 999f;
		
		
	}
	
	
	
	//load Fuel box
	public void LoadingRefuel(){
		
		// Hides controls and shows "Need gas!" with Step 10. After 1.8 seconds, LoadingFuelStart
		// swaps the text for loading panel 1, and onClickLoadingRefuelEnd closes that panel.
		allControl.SetActive(false);
		Config.showGUI = false;
		Config.Step = 10; //refuel box
		
		playerMove.Reset();
		
		myWrite.ecrireLimit(true, "Need gas!");
		
		Invoke("LoadingFuelStart", 1.8f);
		
	}
	
	private void LoadingFuelStart(){
		
		myWrite.ecrireLimit(false,"");
		
		myLoadingMissionGui.showLoadingMission(true, 1);
	}
	
	
	//after win loading refuel
	public void onClickLoadingRefuelEnd(){
		
		// Closing the refuel panel returns to Step 5 and MissionStep 0 with controls shown.
		myLoadingMissionGui.showLoadingMission(false, 1);
		
		Config.Step = 5;
		Config.MissionStep = 0;
		
		allControl.SetActive(true);
		Config.showGUI = true;
		
	}
	
	
	
	public void launchMission(){
	}
	
	private void ActiveAllMissions(bool yes){
		
		if(yes){
			// The true call rereads saved stars into tabStar before the markers are shown. The
			// same flag is passed on to StarsMain.ActiveAllStars.
			SetStarTab();
			
			foreach(StartMission MissionS in allMission){
				MissionS.gameObject.SetActive(true);
			}
		} else {
			foreach(StartMission MissionS in allMission){
				MissionS.gameObject.SetActive(true);
			}
		}
		
		starsMain.ActiveAllStars(yes);
	}
	
	private float old_speed;
	private float old_CamAngleY;
	private float old_CamUpY;
	
	/// <summary>
	/// With true, it saves the heli's forward max speed and the camera's angle and up defaults into
	/// the old_ fields, then applies each StartMission override only when nonzero; CamAngleY is
	/// applied only when positive. A value of 0 therefore means "keep the default". With false, it
	/// reverses those steps.
	/// </summary>
	private void SetupMission(bool setup){
		
		if(setup){
			
			old_speed = myHeli.FORWARD_MAXSPEED;
			
			old_CamAngleY = myCam.AngleDefault;
			old_CamUpY = myCam.UpDefault;
			
			if(currentMissionStart.HideObject_M != null){
				foreach(GameObject TargetHO in currentMissionStart.HideObject_M){
					TargetHO.SetActive(false);
				}
			}
			
			if(currentMissionStart.Speed_M != 0){
				myHeli.FORWARD_MAXSPEED = currentMissionStart.Speed_M;
				myHeli.ChangeAllMaxspeed();
			}
			
			if(currentMissionStart.CamAngleY > 0){
				myCam.SetAngle(currentMissionStart.CamAngleY);
			}
			
			if(currentMissionStart.CamUpY != 0){
				myCam.UpDefault = currentMissionStart.CamUpY;
			}
			
			if(currentMissionStart.CamRight != 0){
				myCam.RightDefault = currentMissionStart.CamRight;
			}
			
			secondButton.SetActive(Config.currentMISSION.HasSB);
			
			
			myHeli.CanCrash = currentMissionStart.CanCrash;
			
			
			if(currentMissionStart.StartAir){
				myHeli.StartAir();
			}
			
		} else {
			if(currentMissionStart.HideObject_M != null){
				foreach(GameObject TargetHO in currentMissionStart.HideObject_M){
					TargetHO.SetActive(true);
				}
			}
			
			// Speed is restored under the same Speed_M test used at setup, so a mission with
			// Speed_M 0 leaves speed untouched on both calls.
			if(currentMissionStart.Speed_M != 0){
				myHeli.FORWARD_MAXSPEED = old_speed;
				myHeli.ChangeAllMaxspeed();
			}
			
			
			
			// Some values are reset to fixed values rather than saved ones: CanCrash to true,
			// RightDefault to 0, and the second button hidden.
			myHeli.CanCrash = true;
			myCam.StopDecroche(false);
			
			myCam.SetAngle(old_CamAngleY);
			myCam.UpDefault = old_CamUpY;
			myCam.RightDefault = 0f;
			
			secondButton.SetActive(false);
			allControl.SetActive(true);
			
			// PadMode 2 keeps the right pad hidden; any other mode shows it. The left and center
			// pads are always shown again.
			if(Config.PadMode == 2){
				myGui.guiRightPad.gameObject.SetActive(false);
			} else {
				myGui.guiRightPad.gameObject.SetActive(true);
			}
			
			myGui.guiLeftPad.gameObject.SetActive(true);
			myGui.guiCenterPad.gameObject.SetActive(true);
		}
		
		
	}
	
	
}
