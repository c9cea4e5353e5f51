/*
 * On the first collision with a layer 8 object, a kinematic rigidbody is switched over to physics
 * control.
 */
using UnityEngine;

public class BeginKine : MonoBehaviour 
{
	void OnCollisionEnter(Collision check) 
	{
		if (check.gameObject.layer == 8)
		{
			if (rigidbody.isKinematic)
			{
				rigidbody.isKinematic = false;
			}
			
		}
	}
}
