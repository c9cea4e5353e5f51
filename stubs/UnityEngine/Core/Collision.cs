// Stand-in for Unity's Collision: the other object of a collision and the relative velocity.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;

		public Vector3 relativeVelocity;

		public GameObject gameObject
		{
			get { return this.collider.gameObject; }
		}
	}
}
