/*
 * Landing pad that ends a mission. The trigger acts while Config.Step is 1 and the Clignote
 * warning is on, or when there is no Clignote. A layer-8 collider staying inside then schedules
 * FIN after WaitTime. FIN calls MissionOK on the mission component picked by
 * Config.currentMISSION.Type, then ManageMission.WinMission.
 */
using UnityEngine;

public class EndMission : MonoBehaviour
{
	private bool isFin=false;
	private ManageMission manageMission;

	private Clignote myWarn;

	private HelicopterController myHeli;

	public float WaitTime=0.8f;

	void Start ()
	{
		isFin=false;
		manageMission=GameObject.Find("Missions").GetComponent<ManageMission>();
		myWarn=GetComponent<Clignote>();

		myHeli=GameObject.Find("Player").GetComponent<HelicopterController>();


	}
	void OnTriggerStay (Collider check)
	{
		if(Config.Step!=1)
		{return;}
		if(myWarn && !myWarn.isWarning)
		{
			return;
		}
		// Any collider that gets this far holds the engine off; only the first valid layer-8 stay
		// releases it.
		myHeli.ForceStopEngine=true;
		if(check.gameObject.layer==8 && !isFin)
		{
			isFin=true;
			Invoke("FIN",WaitTime);
			// With the warning off, later stay calls return early above, so FIN is scheduled only
			// once.
			if(myWarn) myWarn.setWarning(false);
			myHeli.ForceStopEngine=false;
		}
		else
		{
			Debug.Log("Layer:   "+check.gameObject.layer);
		}
	}
	
	
	void FIN()
	{
		// Step is checked again because it can change during the WaitTime delay.
		if(Config.Step!=1)
		{return;}
		// Mission types with no branch here go straight to WinMission.
		if(Config.currentMISSION.Type==2)
		{
	GameObject.Find("Mission").GetComponent<ParkingMain>().MissionOK();
		}
		//sanglier
		else if(Config.currentMISSION.Type==27)
		{
	
	GameObject.Find("Mission").GetComponent<SanglierMain>().MissionOK();
		
		}
		//parcours
		else if(Config.currentMISSION.Type==22){
			GameObject.Find("Mission").GetComponent<ParcoursMain>().MissionOK();
		}
		//Check
		else if(Config.currentMISSION.Type==33){
			GameObject.Find("Mission").GetComponent<CheckMain>().MissionOK();
		}
		//Dodge
		else if(Config.currentMISSION.Type==29){
			// DodgeMain.MissionOK wins the mission itself.
			GameObject.Find("Mission").GetComponent<DodgeMain>().MissionOK();
			// isFin is cleared here as well, because the return skips the reset at the end.
			isFin=false;
			return;
		}
		//Resucue HELI
		else if(Config.currentMISSION.Type==34){
			GameObject.Find("Mission").GetComponent<RescueHeli>().MissionOK();
		}
		//Firefight Canadair
		else if(Config.currentMISSION.Type==35){
			GameObject.Find("Mission").GetComponent<CanadairMain>().MissionOK();
		}
		//Wreck
		else if(Config.currentMISSION.Type==37){
			GameObject.Find("Mission").GetComponent<WreckMain>().MissionOK();
		}
		//Dockerboat
		else if(Config.currentMISSION.Type==39){
			GameObject.Find("Mission").GetComponent<DockerBoat>().MissionOK();
		}
		//Tempest
		else if(Config.currentMISSION.Type==38){
			GameObject.Find("Mission").GetComponent<TempestMain>().MissionOK();
		}
		//Demo
		else if(Config.currentMISSION.Type==30){
			GameObject.Find("Mission").GetComponent<DemolitionHeli>().MissionOK();
		}
		manageMission.WinMission();
		isFin=false;
	}
}
