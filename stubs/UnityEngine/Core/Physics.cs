// Stand-in for Unity's Physics: gravity and Raycast against the box and sphere colliders of active objects.
namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float d;
				Vector3 n;
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Intersect(origin, dir, out d, out n) && d <= maxDistance && (!found || d < hitInfo.distance))
				{
					found = true;
					hitInfo = new RaycastHit { point = origin + dir * d, normal = n, distance = d, collider = c };
				}
			}
			return found;
		}
	}
}
