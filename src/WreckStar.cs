/*
 * Star pickup: the first layer-8 contact hides it and calls WreckMain.getStar to add one point.
 */
using UnityEngine;

public class WreckStar: MonoBehaviour 
{
	private WreckMain myMission;
	
	void Start () 
	{
		myMission=(WreckMain)transform.parent.GetComponent(typeof(WreckMain));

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
