/*
 * Counts layer-8 colliders inside this zone, so the parent WreckMain leaves slow mode only when
 * the last one exits. Each entry passes this zone's ID, and ID 0 selects the grab message.
 */
using UnityEngine;

public class WreckSlowmode : MonoBehaviour 
{
	public int ID;
	private WreckMain myMission;
	private int nbCol;
	
	void Start () 
	{
	
		myMission=transform.parent.GetComponent<WreckMain>();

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
		nbCol=0;
			}
		}
	}

}
