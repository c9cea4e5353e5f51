using UnityEngine;

/// <summary>
/// Traffic flags for spawning and mission play, cleared whenever the player leaves a mission.
/// </summary>
public static class JalreviaFastTraffic
{
	public static bool desibleSpawn;
	public static bool inMission;
}
