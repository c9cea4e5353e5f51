using UnityEngine;

/// <summary>
/// Traffic car: hitting the player counts for a DodgeMain in the scene until CarDestroy stops it.
/// </summary>
public class AIMain : MonoBehaviour
{
	private bool isDestroy;

	public void CarDestroy ()
	{
		isDestroy=true;
		CarAIControlLighto myControl=GetComponent<CarAIControlLighto>();
		if(myControl)
		{
			myControl.driving=false;
		}
	}

	void OnCollisionEnter (Collision check)
	{
		if(isDestroy || check.gameObject.layer!=8)
		{
			return;
		}
		DodgeMain myDodge=FindObjectOfType<DodgeMain>();
		if(myDodge)
		{
			myDodge.CollisionAi(this);
		}
	}
}
