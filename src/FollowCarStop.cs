using UnityEngine;

/// <summary>
/// Stop zone of the follow mission. The followed car reaching it completes the mission.
/// </summary>
public class FollowCarStop : MonoBehaviour 
{
	private FollowCar myMission;
	
	void Start () 
	{
		myMission=(FollowCar)transform.parent.GetComponent(typeof(FollowCar));
	}
	
	void OnTriggerEnter (Collider check)
	{
		if(check.transform==myMission.aiCar)
		{
			myMission.Complete();
		}
	}
}
