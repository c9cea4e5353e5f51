/*
 * Runs the bridge dodge mission, where fewer AI cars hit means a better result. Each distinct
 * AIMain passed to CollisionAi during Step 1 is recorded once, with an explosion and a sound.
 * Update copies that count into Config.currentScore. The run ends through MissionOK, reached via
 * EndMission, or through MissionFailed, called from FallBridge.
 */
using UnityEngine;
using System.Collections.Generic;
public class DodgeMain : MonoBehaviour
{
	
	private string Msg1="Go to the end of the bridge";

	private Write myWrite;


	private bool isFinish=false;

	private ManageMission manageMission;
	public Transform balloonExplode;


	List<AIMain> aicars=new List<AIMain>();
	
	
	
	void Start ()
	{
			Config.currentScore=0f;

		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		manageMission=GameObject.Find("Missions").GetComponent<ManageMission>();
		
		
		myWrite.ecrireTopLeft(Msg1,0,true);
	
	}

	void Update()
	{
		if(Config.Step==1)
		{
			Config.currentScore=aicars.Count;
			
			
		}
	}

	public void CollisionAi(AIMain aicar)
	{
		if(Config.Step==1 && !aicars.Contains(aicar))
		{
			aicars.Add (aicar);
		Instantiate (balloonExplode,aicar.transform.position+Vector3.up*2,aicar.transform.rotation);
			audio.Play();
		}
	}


	public void MissionOK ()
	{
		// isFinish lets only the first of winning or failing take effect.
		if(isFinish)
		{
			return;
		}
		isFinish=true;
			
			
		float score = Mathf.Round(Config.currentScore);
		// Lower is better: with star3 = 0 and star2 = 2, no hits gives 3 stars, one or two hits
		// give 2, and more give 1.
		if(score <= Config.currentMISSION.star3)
		{
			Config.winNbStar=3;
			
		}
		else if(score <= Config.currentMISSION.star2)
		{
			Config.winNbStar=2;
		}
		else
		{
			Config.winNbStar=1;
		}
			
			Config.winScore=score.ToString();
		
		
		manageMission.WinMission();
		
	}
	public void MissionFailed ()
	{
		if(isFinish)
		{
			return;
		}
		isFinish=true;
		
		myWrite.hasFailedExplication=true;
		myWrite.failedExplication="Don't fall from the bridge !";
		
		manageMission.LostMission();
	}
}
