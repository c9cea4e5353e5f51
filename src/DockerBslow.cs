/*
 * Counts layer-8 colliders inside this zone. Each entry calls EnterSlowMode with this zone's ID,
 * and ExitSlowMode on the parent DockerBoat runs only when the last one leaves.
 */
using UnityEngine;

public class DockerBslow : MonoBehaviour 
{
	public int ID;
	private DockerBoat myMission;
	private int nbCol;
	
	void Start () 
	{
	
		myMission=transform.parent.GetComponent<DockerBoat>();

	}
	
	
	 public void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.layer==8)
		{
			nbCol++;
		myMission.EnterSlowMode(ID);
		}

	}
	
	
	 public void OnTriggerExit(Collider other)
	{
		// When it leaves, back to normal.
		if(other.gameObject.layer==8)
		{
			nbCol--;
			if(nbCol<=0)
			{
		myMission.ExitSlowMode();
		// Resetting to 0 keeps the count from going negative when an exit arrives without a
		// matching entry.
		nbCol=0;
			}
		}
	}

}
