/*
 * Times a mission: the clock runs while it is unfinished and Config.Step is not 6. Each
 * second-button press in play plays the shot sound and counts a hit when the tank is near and
 * ahead. Reaching opt2 hits ends it, grading stars by whole seconds taken. Awake registers this
 * object with the player's PlayerMoveCopter2.
 */
using UnityEngine;

/// <summary>
/// RC tank mission: opt2 rocket hits stop the tank; a lower time earns more stars.
/// </summary>
public class NoEscapeRocket : MonoBehaviour
{
	public string goalText = "Rockets on the RC Tank : ";
	public string instructionMessage = "The RC Tank is out of control, use rockets to stop it !";

	private Write myWrite;
	private ManageMission manageMission;
	private ManageGUI myGui;
	private Transform myPlayer;

	public AudioSource audioOk;

	public Transform tank;
	public float range=40f;

	private float mytime;
	public bool isFinnished;

	private void Awake ()
	{
		myGui=(ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission=GameObject.Find("Missions").GetComponent<ManageMission>();
		myPlayer=GameObject.Find("Player").transform;
		PlayerMoveCopter2 myhelico=myPlayer.GetComponent<PlayerMoveCopter2>();
		myhelico.myEscapeRocket=this;

		mytime=0;
		isFinnished=false;
	}

	void Start ()
	{
		Config.winScore="0";
		Config.currentScore=0f;
		Config.currentScore2=0f;

		myGui.RefreshSecondBTTexture(true);
		writeHits();
		myWrite.InstructionMsg(instructionMessage,10f,0.5f);
	}

	void writeHits ()
	{
		myWrite.ecrireTopLeft(goalText+Config.currentScore2.ToString()+" / "+Config.currentMISSION.opt2.ToString(),0,true);
	}

	void Update ()
	{
		if(Config.Step!=6 && !isFinnished)
		{
			mytime+=Time.deltaTime;
			// The running time shows with one decimal, 12.34 seconds as 12.3.
			Config.winScore=mytime.ToString("F1");
		}
	}

	public void SecondBT ()
	{
		if(isFinnished || Config.Step!=1)
		{
			return;
		}
		audio.Play();

		// Height is dropped from both vectors, so only horizontal distance (40 by default) and
		// bearing count.
		Vector3 toTank=tank.position-myPlayer.position;
		toTank.y=0f;
		Vector3 ahead=myPlayer.forward;
		ahead.y=0f;
		// Ahead is within about 25 degrees of the nose, on the ground plane.
		if(toTank.magnitude<=range && Vector3.Dot(ahead.normalized,toTank.normalized)>0.9f)
		{
			audioOk.Play();
			Config.currentScore2++;
			writeHits();
			if(Config.currentScore2>=Config.currentMISSION.opt2)
			{
				missionFin();
			}
		}
	}

	void missionFin ()
	{
		isFinnished=true;
		Config.currentScore=mytime;

		// Seconds are truncated before grading: 45.9 counts as 45, earning 3 stars when star3 is
		// 45, since equal still qualifies.
		int t=(int)Config.currentScore;

		if(t<=Config.currentMISSION.star3)
			Config.winNbStar=3;
		else if(t<=Config.currentMISSION.star2)
			Config.winNbStar=2;
		else
			Config.winNbStar=1;

		Config.winScore=t.ToString();
		manageMission.WinMission();
	}
}
