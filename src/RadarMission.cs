/*
 * Runs a search mission: each frame it measures the distance from the main camera to the object
 * named "Beacon", fills a static progress value while within minDistance and drains it at twice
 * the rate when farther away. When progress reaches 100 the elapsed time becomes the score, scored
 * by the mission's star thresholds, or the mission is lost if that score is zero. Awake finds
 * "Main Camera", "Beacon" and "Missions" by name and wires the camera and capture components
 * before Start shows the instructions.
 */
using UnityEngine;


public class RadarMission : MonoBehaviour {
	Write myWrite;

	ManageMission manageMission;

	public AudioSource audioOk;

	float mytime;
	public bool isFinnished;
	
	/// <summary>
	/// Static, so it persists across instances; Awake resets it to 0 when the mission object loads.
	/// </summary>
	public static float chasingProgress;
	public static float chasingTime;
	
	public Transform playerCamera; 
	public CameraMove camMove;
	
	public Transform beacon;
	public float distance;

	public float minDistance;
	public float speedAdd;
	public CarAIControlLighto aicar;

	public GameObject targetUI;

	public captureTargeto capture;

	public Renderer bodyFix;
	public bool isHide;
	public GameObject Radar;

	public static bool isCHASING;

	void chasing(){
		// isHide is true while bodyFix is being rendered by a camera, and the target marker
		// appears only then.
		isHide = bodyFix.isVisible;
		if(Time.timeScale != 0){
			Radar.SetActive(true);
		}else{
			Radar.SetActive(false);
		}
		distance = Vector3.Distance (playerCamera.position, beacon.position);
		
		
		if (distance <= minDistance) {

			// With speedAdd 20, progress fills from 0 to 100 in 5 seconds within range, and the
			// same value empties it in 2.5 seconds outside.
			chasingProgress += Time.deltaTime * speedAdd;

			isCHASING = true;
			if(isHide && Time.timeScale != 0f){
				targetUI.SetActive(true);
			}else{
				targetUI.SetActive(false);
			}

			//radar finished
			if(chasingProgress >= 100 && !isFinnished){
				Radar.SetActive(false);
				Config.currentScore = mytime;
				audioOk.PlayDelayed(1);
				missionFin();
				isFinnished = true;
			}
			
		} else {
			isCHASING = false;
			targetUI.SetActive(false);
			if (chasingProgress > 0) {
				chasingProgress -= Time.deltaTime*speedAdd*2;
			}
		}
	}

	void Awake(){
		playerCamera = GameObject.Find("Main Camera").transform;
		camMove = playerCamera.GetComponent<CameraMove>();
		camMove.target2 = aicar.transform;

		beacon = GameObject.Find ("Beacon").transform;	

		mytime = 0;
		chasingProgress = 0;

		Config.winScore = "0";
		Config.currentScore = 0f;
		
		
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();

		capture.WorldObject = beacon.gameObject;
		capture.Cam = playerCamera.GetComponent<Camera>();

	}

	void Start () {
		myWrite.ecrireTopLeft("Find the lost toy !",0,false);		

		myWrite.InstructionMsg("Find the lost toy using a radar!", 10f , 0.5f);
	}


	void missionFin(){
		capture.gameObject.SetActive(false);

		// A score of exactly zero is treated as a loss.
		if(Config.currentScore == 0f){
			myWrite.hasFailedExplication = true;
			myWrite.failedExplication = "You took too long to find the lost toy...";
			manageMission.LostMission();
		}else{
			int t = (int)Config.currentScore;

			// Lower times earn more stars: with star3 30 and star2 60, a time of 45.7 truncates to
			// 45 and gives two stars.
			if(t <= Config.currentMISSION.star3)
				Config.winNbStar = 3;
			else if(t <= Config.currentMISSION.star2)
				Config.winNbStar = 2;
			else
				Config.winNbStar = 1;

			Config.winScore = t.ToString();
			manageMission.WinMission();
		}


	}
	
	// Update is called once per frame
	void Update () {

		// While Config.Step is 6 the radar is hidden and neither the timer nor the progress
		// advances.
		if(Config.Step == 6){
			Radar.SetActive(false);
		}

		if ((Config.Step != 6) && !isFinnished) {	
			// Receives the isCHASING value from the previous frame, because chasing() updates it
			// afterwards.
			camMove.setTarget2(isCHASING);
			
			chasing ();
			

			mytime += Time.deltaTime;
			Config.winScore = mytime.ToString("F1");
		}

	}
}
