using UnityEngine;

/// <summary>
/// Small helpers: mission index from its id, a value per quality level, a fast distance estimate and
/// frame-rate independent smoothing.
/// </summary>
public static class Utils
{
	public static int MissionGetPosFromId(int id)
	{
		for (int i = 0; i < Config.AllMissions.Count; i++)
		{
			if (Config.AllMissions[i].Id == id)
				return i;
		}
		return -1;
	}

	public static float QualityToV3(Vector3 v)
	{
		if (Config.Quality == -1)
			return v.x;
		if (Config.Quality == 1)
			return v.z;
		return v.y;
	}

	public static float DistanceFast(Vector3 a, Vector3 b)
	{
		float x = Mathf.Abs(a.x - b.x);
		float y = Mathf.Abs(a.y - b.y);
		float z = Mathf.Abs(a.z - b.z);
		float max = Mathf.Max(x, Mathf.Max(y, z));
		return max + (x + y + z - max) * 0.3f;
	}

	public static Vector3 SmoothVector(Vector3 from, Vector3 to, float speed)
	{
		return Vector3.Lerp(from, to, Time.deltaTime * speed);
	}
}
