using UnityEngine;

/// <summary>
/// Mission start point: the player entering its trigger launches the mission with its spawn, speed
/// and camera settings.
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
