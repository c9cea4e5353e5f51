using System;
using UnityEngine;

public class CarPhysics : MonoBehaviour
{
	public float Speed;

	private void FixedUpdate()
	{
		this.Speed = base.rigidbody.velocity.magnitude * Config.SpeedAdjust;
	}
}
