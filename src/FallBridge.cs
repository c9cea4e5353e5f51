/*
 * Fails the dodge mission when a layer-8 collider enters this trigger during Step 1, through the
 * DodgeMain found on "Mission".
 */
using UnityEngine;

public class FallBridge: MonoBehaviour 
{
	private DodgeMain myMission;
	  
	void Awake ()
	{
			
	myMission=(DodgeMain)GameObject.Find("Mission").GetComponent(typeof(DodgeMain));
	}
	
	
	void OnTriggerEnter (Collider check)
	{
		if(Config.Step!=1)
		{return;}
			
		if(check.gameObject.layer==8)
				{
					myMission.MissionFailed();

				}
	}
}
