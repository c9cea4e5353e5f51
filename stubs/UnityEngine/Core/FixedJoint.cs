// Stand-in for Unity's FixedJoint: keeps its object where it was against the connected body.
namespace UnityEngine
{
	public class FixedJoint : Component
	{
		public Rigidbody connectedBody;

		private Rigidbody held;

		private Vector3 offset;

		private Quaternion relative;

		/// <summary>
		/// Snaps pose and velocity to the connected body each frame, whereas Unity solves the joint
		/// in its physics engine.
		/// </summary>
		internal void Step()
		{
			if (this.connectedBody == null)
			{
				return;
			}
			Transform other = this.connectedBody.transform;
			if (this.held != this.connectedBody)
			{
				this.held = this.connectedBody;
				this.offset = other.InverseTransformPoint(this.transform.position);
				this.relative = Quaternion.Inverse(other.rotation) * this.transform.rotation;
			}
			this.transform.position = other.TransformPoint(this.offset);
			this.transform.rotation = other.rotation * this.relative;
			Rigidbody own = this.GetComponent<Rigidbody>();
			if (own != null)
			{
				own.velocity = this.connectedBody.velocity;
			}
		}
	}
}
