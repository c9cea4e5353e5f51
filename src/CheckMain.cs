/*
 * Tutorial mission logic: Start resets the score, shows the instructions and aims the beacon at
 * the EndMission pad; MissionOK grades currentScore against the mission's star2 and star3
 * thresholds, with one star as the floor.
 */
using UnityEngine;

/// <summary>
/// Tutorial mission: take off and land on the pad; more stars collected give more stars.
/// </summary>
public class CheckMain : MonoBehaviour
{
	public string topLeftText = "Take off and land on the pad";
	public string instructionMessage = "Take off, move to the checkpoints and land on the pad. Try to get stars !";

	private Write myWrite;

	void Start ()
	{
		Config.winScore="0";
		Config.currentScore=0f;

		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWrite.ecrireTopLeft(topLeftText,0,true);
		myWrite.InstructionMsg(instructionMessage,8f,0.5f);
		// GameObject.Find returns only an active EndMission, and if there are several, any one of
		// them.
		myWrite.changeBeacon(GameObject.Find("EndMission").transform);
	}

	public void MissionOK ()
	{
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
	}
}
