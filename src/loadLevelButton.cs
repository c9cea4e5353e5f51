/*
 * Launches the mission whose index is this object's name, provided the player's total stars meet
 * that mission's unlock requirement.
 */
using System;
using UnityEngine;

public class loadLevelButton : MonoBehaviour
{
	public void loadLevel()
	{
		int missionStars = 0;
		for (int i = 0; i < Config.AllMissions.Count; i++)
		{
			// Stars are read from the keys mission_1 to mission_N; a missing key counts as 0.
			missionStars += PlayerPrefs.GetInt("mission_" + (i + 1), 0);
		}
		Debug.Log("LOADING LEVEL [" + base.transform.name + "]");
		int missionIndex;
		// A non-numeric name does nothing beyond the log line.
		if (int.TryParse(base.transform.name, out missionIndex))
		{
			if (missionStars < Config.AllMissions[missionIndex].starsToUnlock)
			{
				return;
			}
			UnityEngine.Object.FindObjectOfType<ManageMission>().PreLaunchMission(missionIndex);
			if (GameObject.Find("LevelSelect"))
			{
				GameObject.Find("LevelSelect").SetActive(false);
			}
			GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
			GameObject.Find("Player").GetComponent<HelicopterController>().IsOnGround = true;
		}
	}
}
