/*
 * Trigger on the shelf. Each CanMagnet object that enters is marked delivered and reported to the
 * parent DockerBoat's OneMoreTrash; isInTrash keeps a re-entry from counting twice.
 */
using UnityEngine;

public class DockerBend : MonoBehaviour 
{
	private DockerBoat myMission;
	
	void Start () 
	{
		myMission=(DockerBoat)transform.parent.GetComponent(typeof(DockerBoat));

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
