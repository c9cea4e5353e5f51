using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Win dialog: shows the score and stars earned, and saves the mission's best star count.
/// </summary>
public class WinGui : MonoBehaviour
{
	public Text myScore;
	public GameObject[] myStars;

	private ManageDialog myDialog;

	void Awake()
	{
		myDialog = GetComponentInParent<ManageDialog>();
	}

	public void showWin(bool yes)
	{
		myDialog.showWin(yes);
		if (!yes)
			return;

		OneMission m = Config.currentMISSION;
		myScore.text = (m.starmsg + " : " + Config.winScore + " " + m.starunite).Trim();
		for (int i = 0; i < myStars.Length; i++)
			myStars[i].SetActive(i < Config.winNbStar);

		string key = "mission_" + m.Id;
		int best = PlayerPrefs.GetInt(key, 0);
		if (Config.winNbStar > best)
		{
			Config.STARS += Config.winNbStar - best;
			PlayerPrefs.SetInt(key, Config.winNbStar);
			PlayerPrefs.Save();
		}
	}
}
