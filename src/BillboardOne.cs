/*
 * Shows the full mesh, the billboard object or neither. Each setter stores its state in
 * currentState (0, 1 or 2) and returns early when already in that state, so repeated calls do no
 * extra SetActive work.
 */
using UnityEngine;

public class BillboardOne : MonoBehaviour {
	
	public GameObject theMesh;
	public GameObject theBB;
	
	/// <summary>
	/// Starts at -1, matching no state, so the first call to any setter always applies.
	/// </summary>
	private int currentState = -1;
	
	public void SetMESH()
	{
		if (currentState == 0) return;
		currentState = 0;
		theMesh.SetActive(true);
		theBB.SetActive(false);
	}
	
	public void SetBB()
	{
		if (currentState == 1) return;
		currentState = 1;
		theMesh.SetActive(false);
		theBB.SetActive(true);
	}
	
	public void SetNO()
	{
		if (currentState == 2) return;
		currentState = 2;
		theMesh.SetActive(false);
		theBB.SetActive(false);
	}

}
