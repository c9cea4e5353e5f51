/*
 * Trigger at the wrecking yard. Each CanMagnet object that enters is marked delivered and reported
 * to the parent WreckMain's OneMoreTrash; isInTrash keeps a re-entry from counting twice.
 */
using UnityEngine;

public class WreckEnd : MonoBehaviour 
{
	private WreckMain myMission;
	
	void Start () 
	{
		myMission=(WreckMain)transform.parent.GetComponent(typeof(WreckMain));

	}
	
	
	void OnTriggerEnter (Collider check)
	{
	if(check.gameObject.layer==11 && check.gameObject.CompareTag("Aimant") )
				{
					CanMagnet tmpCan=(CanMagnet)check.gameObject.GetComponent(typeof(CanMagnet));
					if( tmpCan!=null && !tmpCan.isInTrash) 
					{
					 tmpCan.isInTrash =true;
					 myMission.OneMoreTrash();
					}
				}					
		
	}
}
