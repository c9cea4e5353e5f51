/*
 * Runs the tail-the-car mission. Start resets the scores and picks the top-left message from
 * Config.currentMISSION.opt3. After an optional waitBegin delay, Update measures the ground-plane
 * gap to aiCar on each Step 1 frame, fails the mission if the gap exceeds DistanceFailed, and
 * keeps the largest gap as the score. Complete, called from elsewhere, stops the checks; 0.8
 * seconds later missionOK grades the largest gap and sends the player to the EndMission pad.
 */
using UnityEngine;
public class FollowCar : MonoBehaviour
{
	
	private string Msg1="Try to follow the car !";

	private string Msg2="Escort the president";
	
	private string Msg3="Tail the car ! Not too close, not too far";


	private Transform myCar;
	public Transform aiCar;
	private CarAIControlLighto aimainCar;
	private float distance =1000f;
	private float maxDistance;
	
	private Write myWrite;
	
	
	
	private Vector2 v2Heli;
	private Vector2 v2Car;
	
	
	
	private bool isFinnish=false;
	

	public float waitBegin=0f;
	private float countBegin;

	public float DistanceFailed=2f;
	private ManageMission manageMission;

	public GameObject stopCheck;
	
	void Start ()
{

		isFinnish=false;
		Config.winScore="0";
		Config.currentScore=-1f;
		distance =1000f;
		maxDistance=0f;
		aimainCar=(CarAIControlLighto)aiCar.GetComponent(typeof(CarAIControlLighto));

		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		
		myCar=GameObject.Find("Player").transform;
		manageMission=GameObject.Find("Missions").GetComponent<ManageMission>();
		

		
		v2Heli = Vector2.zero;
		v2Car = Vector2.zero;
		if(Config.currentMISSION.opt3==1f)
		{
		Msg1=Msg2;
		}
		if(Config.currentMISSION.opt3==2f)
		{
		Msg1=Msg3;
		}
		
		
		myWrite.InstructionMsg("This time, try to follow this car. Don't get outrun !",8f,0.5f);
		
		myWrite.ecrireTopLeft(Msg1,0,true);

}
	
	public void Complete()
	{

	if(!isFinnish)
	{
		stopCheck.SetActive(false);
		isFinnish=true;
		// isFinnish also halts Update, so the gap can't fail the mission during the 0.8 second
		// wait.
		Invoke("missionOK",0.8f);
	}
	}
void Update ()
	{

		if(isFinnish)
		{
			return;
		}
		// Once countBegin passes waitBegin it is clamped to exactly waitBegin, which makes this
		// test false from then on. For example, with waitBegin = 3 it counts to 3.02, is set to 3,
		// and tracking starts that same frame.
		if(waitBegin!=0f && countBegin!=waitBegin && Config.Step==1)
		{
			countBegin+=Time.deltaTime;
			if(countBegin>waitBegin)
			{
			countBegin=waitBegin;
			}
			else{
			return;
			}
			
		}
		
		if(Config.Step==1 )
		{
			
		
		
		// Only x and z are compared, so height doesn't count.
		v2Heli.x=myCar.position.x;
		v2Heli.y=myCar.position.z;
		
		
		
		v2Car.x=aiCar.position.x;
		v2Car.y=aiCar.position.z;
		
		// The gap is floored to whole units, then divided by 1.5: a 4.7 unit gap becomes 4, then
		// about 2.67, which is above the default DistanceFailed of 2, so the mission fails.
		distance=Mathf.Floor(Vector2.Distance(v2Heli,v2Car))/1.5f;
		
		
		
		
		
		if(distance>DistanceFailed)
		{
			aimainCar.driving=false;
			missionFailed("You have been outrun...");
			return;
		}
		else if(distance>maxDistance)
		{
			maxDistance=distance;
		}
		
		
		
			Config.currentScore=maxDistance;
			Config.winScore=distance.ToString("F1");
		}
		
	}
	
	void missionFailed (string msg)
	{
		myWrite.hasFailedExplication=true;
		myWrite.failedExplication=msg;
		
		manageMission.LostMission();
	}
	
	void missionOK ()
	{
		if(Config.Step!=1)
		{
			return;
		}
		
		// Lower is better, and the largest gap ever reached decides the stars, not the final one.
		if(maxDistance <= Config.currentMISSION.star3)
		{
			Config.winNbStar=3;
			
		}
		else if(maxDistance <= Config.currentMISSION.star2)
		{
			Config.winNbStar=2;
		}
		else
		{
			Config.winNbStar=1;
		}
		
		Config.winScore=maxDistance.ToString("F1");
		
		myWrite.changeTextFin();	
		myWrite.ecrireTopLeft("Good job.Land on the pad",0,true);
		myWrite.changeBeacon(GameObject.Find("EndMission").transform);
	}

	public void CollisionAi()
	{
	}
}
