using UnityEngine;

/// <summary>
/// Speed of the player's vehicle in km/h, from its rigidbody velocity.
/// </summary>
public class CarPhysics : MonoBehaviour
{
	public float Speed;

	private void FixedUpdate()
	{
		this.Speed = base.rigidbody.velocity.magnitude * Config.SpeedAdjust;
	}
}
