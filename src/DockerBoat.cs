/*
 * Runs the office-supplies unloading mission. Awake takes the CanMagnet objects under "AllMagnet"
 * as the number to unload and registers this component with the player's PlayerMoveCopter2. Start
 * resets the shared Config scores, plays a camera intro toward the first object and refreshes the
 * progress text every second. DockerBend reports each delivery to OneMoreTrash. Once everything is
 * unloaded, missionPREOK arms the EndMission pad, and landing there leads to MissionOK, which sets
 * the stars.
 */
using UnityEngine;

public class DockerBoat : MonoBehaviour
{
	public string topLeftText = "Transport the office supplies onto the shelf";
	public string goalText = "Office Supplies Unloaded : ";
	public string instructionMessage = "Help transport all the office supplies onto the shelf";
	public string preFinishText= "Good Job ! Land on top of the shelf";

	private Write myWrite;
	private bool isFinnished;


public AudioSource audioOk;

private CanMagnet[] allChildren;

public Aimant myAimant;



private CameraMove myCameraMove;
public Transform CameraFirstPos;

private ManageGUI myGui;
public bool SlowMode=false;
private float count;

public bool StepIntro=true;

public GameObject slowModeGrab;
public GameObject slowModeDrop;

private Clignote myWarn;

private bool correctSideUp;


	private void Awake ()
	{
	
		myGui=(ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		allChildren=GameObject.Find("AllMagnet").GetComponentsInChildren<CanMagnet>();
	myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myCameraMove=(CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		myWarn=(Clignote)GameObject.Find("EndMission").GetComponent(typeof(Clignote));
	isFinnished=false;
		PlayerMoveCopter2 myhelico=(PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		myhelico.myDockerBoat=this;



	

	
}




void Start ()
	{

		Config.winScore="0";
		Config.currentScore=0f;
		Config.currentScore2=0f;
		Config.currentScore3=0f;
		
		myWrite.ecrireTopLeft(topLeftText,0,true);
		myWrite.InstructionMsg(instructionMessage,0f,0.5f);

		StartCameraIntro();
		

		CanMagnet[] myCans=FindObjectsOfType<CanMagnet>();



	// Flip scoring is used only if any CanMagnet in the scene can flip.
	for(int i=0;i<myCans.Length;i++){
			if(myCans[i].canFlip){
				correctSideUp=true;
			}
		}
	
	Debug.Log("Using Correct Side Up: "+correctSideUp);

	InvokeRepeating("writeFire",0f,1f);

}

void writeFire(){
	myWrite.ecrireTopLeft(goalText+Config.currentScore2.ToString()+" / "+allChildren.Length.ToString(),0,true);

}


void StartCameraIntro()
{
	
	// Needs at least one object under AllMagnet; the camera aims 2 units above the first one.
	myCameraMove.DecrocheAndGo(CameraFirstPos.position,allChildren[0].transform.position+Vector3.up*2f,CameraFirstPos.right);
			myGui.AllControls.SetActive(false);
		
	}
	
	void Update()
	{
		if(Config.Step==5)
				{
				Config.Step=1;
				}
		if(Config.Step==2 || Config.Step==6)
		{
		// Stops the repeating progress text once Step is 2 or 6.
		CancelInvoke();
		return;}

		if(StepIntro)
		{
		count+=Time.deltaTime;
				// The intro can't be skipped in its first 2 seconds. After that a click ends it,
				// and at 12 seconds it ends on its own, restoring the controls.
				if(count>2f)
				{
					if(Input.GetMouseButtonDown(0)||count>12f)
					{
						StepIntro=false;
						myWrite.InstructionEnd();
				myCameraMove.StopDecroche(true);
				myGui.AllControls.SetActive(true);
					}

				}
		}
		
	}	
	
	
	public void missionPREOK ()
	{
	isFinnished=true;
	// Cancelling writeFire keeps it from overwriting the pre-finish text.
	CancelInvoke();
	myWrite.ecrireTopLeft(preFinishText,2,true);
	myWrite.changeBeacon(GameObject.Find("EndMission").transform);
	// EndMission's trigger ignores landings until this warning is on.
	myWarn.setWarning(true);
	}
	
	public void MissionOK ()
	{
		// With flip tracking in use and no object flipped, the run gets 3 stars outright.
		// Otherwise the collected stars decide: with star3 = 5 and star2 = 3, collecting 4 gives 2
		// stars.
		if(Config.currentScore3==0f && correctSideUp){
			Config.winNbStar=3;
			}
		else if(Config.currentScore>=Config.currentMISSION.star3)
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
		Debug.Log("stars: "+ Config.winNbStar);
		
		
		Config.winScore=Config.currentScore.ToString();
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
	}
	
		
	public void ExitSlowMode ()
	{
	}

	public void OneMoreTrash ()
	{
		if(isFinnished)
		{
		return;
		}

		// Each delivery drops whatever the magnet still holds; deliveries after the finish are
		// ignored above.
		myAimant.DettachObj();
		audioOk.Play();
		Config.currentScore2++;
		
		if(Config.currentScore2>=allChildren.Length)
		{
			missionPREOK();

		}
	}
}
