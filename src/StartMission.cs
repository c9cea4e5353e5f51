using UnityEngine;

/// <summary>
/// Mission start point in free flight: the player entering its trigger opens the mission's box; it holds
/// the mission's spawn, speed and camera settings.
/// </summary>
public class StartMission : MonoBehaviour
{
	public int ID;
	public int nbMission;
	public Transform SpawnStart;
	public Transform ReSpawn;
	public GameObject[] HideObject_M;
	public float Speed_M;
	public float CamAngleY;
	public float CamUpY;
	public float CamRight;
	public bool CanCrash = true;
	public bool StartAir;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8 && Config.MissionStep == 0)
			GameObject.Find("Missions").GetComponent<ManageMission>().PreLaunchMission(this);
	}
}
