// Stand-in for Unity's RaycastHit: what Physics.Raycast found.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;

		public Vector3 normal;

		public float distance;

		public Collider collider;

		public Transform transform
		{
			get { return this.collider == null ? null : this.collider.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return this.collider == null ? null : this.collider.attachedRigidbody; }
		}
	}
}
