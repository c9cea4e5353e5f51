// Stand-in for Unity's Rigidbody: moved each fixed step by its velocity, forces and gravity; no collision solving.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	public enum RigidbodyInterpolation
	{
		None,
		Interpolate,
		Extrapolate
	}

	public enum CollisionDetectionMode
	{
		Discrete,
		Continuous,
		ContinuousDynamic
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;

		public float drag;

		public float angularDrag = 0.05f;

		public bool useGravity = true;

		public bool isKinematic;

		public Vector3 velocity;

		public Vector3 angularVelocity;

		private Vector3 pendingAcceleration;

		private Vector3 pendingVelocity;

		/// <summary>
		/// Unity lets the mode default to ForceMode.Force; this stub requires it to be given.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
			case ForceMode.Force:
				this.pendingAcceleration += force / this.mass;
				break;
			case ForceMode.Acceleration:
				this.pendingAcceleration += force;
				break;
			case ForceMode.Impulse:
				this.pendingVelocity += force / this.mass;
				break;
			default:
				this.pendingVelocity += force;
				break;
			}
		}

		internal void Step(float dt)
		{
			if (this.isKinematic)
			{
				this.pendingAcceleration = Vector3.zero;
				this.pendingVelocity = Vector3.zero;
				return;
			}
			this.velocity += this.pendingVelocity + this.pendingAcceleration * dt + (this.useGravity ? Physics.gravity * dt : Vector3.zero);
			this.velocity *= Mathf.Clamp01(1f - this.drag * dt);
			this.angularVelocity *= Mathf.Clamp01(1f - this.angularDrag * dt);
			this.pendingAcceleration = Vector3.zero;
			this.pendingVelocity = Vector3.zero;
			this.transform.position += this.velocity * dt;
			if (this.angularVelocity.sqrMagnitude > 0f)
			{
				this.transform.rotation = Quaternion.Euler(this.angularVelocity * (Mathf.Rad2Deg * dt)) * this.transform.rotation;
			}
		}
	}
}
