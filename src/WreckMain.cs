/*
 * Runs the wreck-removal mission. Awake takes the CanMagnet objects under "AllMagnet" as the
 * number to deliver and registers this component with the player's PlayerMoveCopter2. Start saves
 * the helicopter's forward top speed, resets the scores and plays a camera intro with the beacon
 * hidden. WreckSlowmode zones lower that speed while occupied, and the first grab, reported by
 * Aimant through AttachCar, moves the beacon to the yard. WreckEnd sends each delivery to
 * OneMoreTrash; once all are in, missionPREOK arms the EndMission pad, and landing there leads to
 * MissionOK.
 */
using UnityEngine;

public class WreckMain : MonoBehaviour
{
	private Write myWrite;
	private bool isFinnished;


public AudioSource audioOk;

private CanMagnet[] allChildren;

public Aimant myAimant;

public GameObject myBeacon;

public Transform beaconPos2;
public GameObject SlowModeGrab;

private CameraMove myCameraMove;
public Transform CameraFirstPos;


private ManageGUI myGui;
public bool SlowMode=false;
private float initSpeedHeli;

private HelicopterController myHeli;

private float count;

public bool StepIntro=true;
private bool onceGrab=true;

private Clignote myWarn;

public Transform ForcePosHeli;


	private void Awake ()
	{
	
		myGui=(ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		allChildren=GameObject.Find("AllMagnet").GetComponentsInChildren<CanMagnet>();
	myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myCameraMove=(CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		myHeli=GameObject.Find("Player").GetComponent<HelicopterController>();
		myWarn=(Clignote)GameObject.Find("EndMission").GetComponent(typeof(Clignote));
	isFinnished=false;

		PlayerMoveCopter2 myhelico=(PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		myhelico.myWreckMain=this;

	
}

void Start ()
	{
		
		
		// Saved so that ExitSlowMode can put the speed back after a slow zone.
		initSpeedHeli=myHeli.FORWARD_MAXSPEED;

		Config.winScore="0";
		Config.currentScore=0f;
		Config.currentScore2=0f;
		
		myWrite.ecrireTopLeft("Go to the wreck",0,true);
		myWrite.InstructionMsg("Help to clean the city : Transport the wreck into the wrecking yard.",0f,0.5f);
		

		StartCameraIntro();
}
	
	void StartCameraIntro()
{
		myCameraMove.DecrocheAndGo(CameraFirstPos.position,allChildren[0].transform.position+Vector3.up*2f,CameraFirstPos.right);
		myGui.AllControls.SetActive(false);
		// The beacon stays hidden during the intro and is shown again when the intro ends.
		myBeacon.SetActive(false);
	
		
	}
	
	void Update()
	{
		if(Config.Step==5)
				{
				Config.Step=1;
				}
		if(StepIntro)
		{
		count+=Time.deltaTime;
				// The intro can't be skipped in its first 2 seconds. After that a click ends it,
				// and at 12 seconds it ends on its own.
				if(count>2f)
				{
					if(Input.GetMouseButtonDown(0)||count>12f)
					{
						StepIntro=false;
						myWrite.InstructionEnd();
				myCameraMove.StopDecroche(true);
				myGui.AllControls.SetActive(true);
				myBeacon.SetActive(true);
					}

				}
		}
		
	}	
	
	
	public void missionPREOK ()
	{
	isFinnished=true;
	myWrite.ecrireTopLeft("Good Job ! Land on the pad",2,true);
	// The mission beacon is hidden and EndMission becomes the target; its trigger waits for the
	// warning set below.
	myBeacon.SetActive(false);
	myWrite.changeBeacon(GameObject.Find("EndMission").transform);
	
	myWarn.setWarning(true);
	}
	
	public void MissionOK ()
	{
		// Stars come from pickups counted by getStar: with star3 = 5 and star2 = 3, collecting 3
		// gives 2 stars.
		if(Config.currentScore>=Config.currentMISSION.star3)
		{
			Config.winNbStar=3;
		}
		else if(Config.currentScore>=Config.currentMISSION.star2)
		{
			Config.winNbStar=2;
		}
		else
		{
			Config.winNbStar=1;
		}
		
		Config.winScore=Config.currentScore.ToString();
		
		// Records ForcePosHeli's position and rotation in Config along with the result.
		Config.ForcePositionCopter=ForcePosHeli.position;
		Config.ForceRotationCopter=ForcePosHeli.rotation;
	}

	public void getStar ()
	{
		audio.Play();
	Config.currentScore++;

			
	}
	public void SecondBT ()
	{
		myAimant.DettachObj();
	}
	public void EnterSlowMode (int id)
	{
		if(isFinnished==true)
		{return;}
		// The SlowMode flag makes repeated entries from overlapping zones change nothing; after
		// the finish, both entering and leaving are ignored.
		if(!SlowMode)
		{
			SlowMode=true;
			myHeli.FORWARD_MAXSPEED=15f;
			
			myHeli.ChangeAllMaxspeed();
			
			// ID 0 is the grab zone; any other ID shows the drop message.
			if(id==0)
			{
				myWrite.InstructionMsg("Grab the old car with your magnet.",6f,0.3f);
			
			}
			
			
			else
			{
				myWrite.InstructionMsg("Drop the old car on the platform.",6f,0.3f);
			
			}
	
		}
		
	}
	
		
	public void ExitSlowMode ()
	{
		if(isFinnished==true)
		{return;}
		if(SlowMode)
		{
			SlowMode=false;
			myHeli.FORWARD_MAXSPEED=initSpeedHeli;
			myHeli.ChangeAllMaxspeed();
		}
	}
	public void AttachCar ()
	{
		// Only the first grab moves the mission on: the beacon goes to beaconPos2, and the grab
		// zone is switched off so it can't slow the helicopter again.
		if(onceGrab)
		{
			myWrite.InstructionMsg("Great, now go to the wrecking yard.",6f,0.3f);
			myWrite.ecrireTopLeft("Go to the wrecking yard",0,true);
			myBeacon.transform.position=beaconPos2.position;
		myWrite.changeBeacon(myBeacon.transform);
		
		onceGrab=false;
		SlowModeGrab.SetActive(false);
		ExitSlowMode();

		}
	}
	
	public void OneMoreTrash ()
	{
		if(isFinnished)
		{
		return;
		}

		
		
		
		// Each delivery drops what the magnet holds; once every object in allChildren is counted,
		// the pad is armed.
		myAimant.DettachObj();
		audioOk.Play();
		Config.currentScore2++;
		
		
		if(Config.currentScore2>=allChildren.Length)
		{
			
			missionPREOK();

		}
	}
}
