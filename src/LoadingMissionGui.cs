/*
 * Shows or hides the pre-mission dialog through the parent ManageDialog found in Awake. Kind 0
 * fills the mission panel from Config.currentMISSION and kind 1 shows the refuel panel; hiding
 * with kind 1 calls setCan on the Player's HelicopterController.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog before a mission (its text and star goals) or a refuel; closing a refuel refills the fuel.
/// </summary>
public class LoadingMissionGui : MonoBehaviour
{
	public GameObject MissionPanel;
	public GameObject RefuelPanel;

	public Text myLine1;
	public Text myLine2;
	public Text myStar2;
	public Text myStar3;

	private ManageDialog myDialog;

	void Awake()
	{
		myDialog = GetComponentInParent<ManageDialog>();
	}

	public void showLoadingMission(bool yes, int kind)
	{
		myDialog.showLoadingMission(yes);

		if (!yes)
		{
			if (kind == 1)
				GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
			return;
		}

		MissionPanel.SetActive(kind == 0);
		RefuelPanel.SetActive(kind == 1);

		if (kind == 0)
		{
			OneMission m = Config.currentMISSION;
			myLine1.text = m.line1;
			myLine2.text = m.line2;
			// Replace collapses the double space an empty part leaves, and Trim drops edge spaces,
			// so an empty starmsg with sign "<", star 30 and unit "s" gives "< 30 s".
			myStar2.text = (m.starmsg + " " + m.starsigne2 + " " + m.star2 + " " + m.starunite).Replace("  ", " ").Trim();
			myStar3.text = (m.starmsg + " " + m.starsigne3 + " " + m.star3 + " " + m.starunite).Replace("  ", " ").Trim();
		}
	}
}
