// Stand-in for Unity's SphereCollider: a sphere for Physics.Raycast.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public Vector3 center;

		public float radius = 0.5f;

		internal override bool Intersect(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Vector3 c = this.transform.TransformPoint(this.center);
			Vector3 s = this.transform.lossyScale;
			float r = this.radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Vector3 oc = origin - c;
			float b = Vector3.Dot(oc, direction);
			float disc = b * b - (oc.sqrMagnitude - r * r);
			if (disc < 0f || oc.sqrMagnitude <= r * r)
			{
				return false;
			}
			distance = -b - Mathf.Sqrt(disc);
			if (distance < 0f)
			{
				return false;
			}
			normal = (origin + direction * distance - c).normalized;
			return true;
		}
	}
}
