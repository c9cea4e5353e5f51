/*
 * Fire mission logic: Awake registers this script with the player's PlayerMoveCopter2, Start
 * resets the score and shows the instructions with an empty bucket, SecondBT flips the bucket
 * state and its button texture, and MissionOK turns the score into stars and a win score.
 */
using UnityEngine;

/// <summary>
/// Fire mission: the second button fills or empties the water bucket; more stars collected give
/// more stars.
/// </summary>
public class CanadairMain : MonoBehaviour
{
	public string topLeftText = "Extinguish the fire";
	public string instructionMessage = "Get some water from the water cooler and extinguish the fire";

	private Write myWrite;
	private ManageGUI myGui;

	private bool isFull;

	private void Awake ()
	{
		myGui=(ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		PlayerMoveCopter2 myhelico=(PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		myhelico.myCanadairMain=this;
	}

	void Start ()
	{
		Config.winScore="0";
		Config.currentScore=0f;

		isFull=false;
		myGui.RefreshSecondBTTexture(isFull);

		myWrite.ecrireTopLeft(topLeftText,0,true);
		myWrite.InstructionMsg(instructionMessage,8f,0.5f);
	}

	public void SecondBT ()
	{
		isFull=!isFull;
		myGui.RefreshSecondBTTexture(isFull);
	}

	public void MissionOK ()
	{
		// Thresholds are tested star3 first, then star2: with star2 2, star3 5 and a score of 3,
		// two stars; any completion earns at least one.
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
