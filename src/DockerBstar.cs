/*
 * Star pickup: the first layer-8 contact hides it, so it can't fire again, and calls the mission's
 * getStar.
 */
using UnityEngine;

public class DockerBstar: MonoBehaviour 
{
	private DockerBoat myMission;
	
	void Start () 
	{
		myMission=(DockerBoat)transform.parent.GetComponent(typeof(DockerBoat));

	}
	
	
	void OnTriggerEnter (Collider check)
	{
		if(check.gameObject.layer==8)
		{
		gameObject.SetActive(false);
			myMission.getStar();
		
		}
	}
	
}
