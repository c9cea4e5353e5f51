// Stand-in for Unity's BoxCollider: an oriented box for Physics.Raycast.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;

		public Vector3 size = Vector3.one;

		internal override bool Intersect(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Vector3 o = this.transform.InverseTransformPoint(origin) - this.center;
			Vector3 d = this.transform.InverseTransformPoint(origin + direction) - this.center - o;
			float tmin = float.NegativeInfinity;
			float tmax = float.PositiveInfinity;
			int axis = -1;
			float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				float half = this.size[i] * 0.5f;
				if (Mathf.Abs(d[i]) < 1E-06f)
				{
					if (o[i] < -half || o[i] > half)
					{
						return false;
					}
					continue;
				}
				float t1 = (-half - o[i]) / d[i];
				float t2 = (half - o[i]) / d[i];
				float s = -1f;
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
					s = 1f;
				}
				if (t1 > tmin)
				{
					tmin = t1;
					axis = i;
					sign = s;
				}
				tmax = Mathf.Min(tmax, t2);
			}
			if (tmin > tmax || tmin < 0f || axis < 0)
			{
				return false;
			}
			Vector3 local = Vector3.zero;
			local[axis] = sign;
			normal = this.transform.TransformDirection(local).normalized;
			distance = (this.transform.TransformPoint(o + d * tmin + this.center) - origin).magnitude;
			return true;
		}
	}
}
