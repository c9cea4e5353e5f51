/*
 * Each physics step, while the rigidbody is not kinematic, adds a steady downward acceleration of
 * 8 units per second squared, whatever the body's mass.
 */
using UnityEngine;

public class AddGravity : MonoBehaviour
{
	void FixedUpdate () 
	{       
		if (!rigidbody.isKinematic) 
		{
            rigidbody.AddForce(-Vector3.up * 8.0f,ForceMode.Acceleration);
		}
	
	}
}
