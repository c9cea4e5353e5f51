using System;
using UnityEngine;

public static class JalreviaFastTraffic
{
	public static bool desibleSpawn;
	public static bool inMission;
}
