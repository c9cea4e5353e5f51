/*
 * Shows the lost-mission dialog one second after a loss. It sets a retry or respawn label
 * depending on whether a mission is running, plays a sound, writes a failure message and places an
 * ad texture near the top-left corner. Hiding the dialog also hides that texture, and every
 * Config.PubHz hides it tries to show an interstitial ad. The panels themselves are switched
 * through the ManageDialog found among the parents.
 */
using UnityEngine;
using UnityEngine.UI;
public class LostGui : MonoBehaviour {

    public Text myRetry;

    public GameObject myBTAbortMission;
    private Write myWrite;
	public GameObject IASi6;
	private GUITexture i6Ads;

    void Awake()
    {
        // The Write component is fetched in Awake so it is ready before ShowLostDialog can run.
        myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));
    }

	private AdmobController admobController;
	void Start()
	{
		// The ad object is optional; without it admobController stays null and ShowInt does
		// nothing.
		if (GameObject.Find ("Admob")) {
			admobController = (AdmobController)GameObject.Find ("Admob").GetComponent(typeof(AdmobController));
		}
	}

    public void showLost(bool yes)
    {
        if (yes)
        {
            // Invoke finds the method by its string name, so renaming ShowLostDialog stops the
            // delayed dialog from appearing.
            Invoke("ShowLostDialog", 1.0f);
        }
        else
        {
            GetComponentInParent<ManageDialog>().showLost(false);
			IASi6.SetActive(false);
			ShowInt();
        }
    }

	void ShowLostDialog()
    {
        GetComponentInParent<ManageDialog>().showLost(true);
		
        if (Config.MissionStep != 0)
        {
            myBTAbortMission.SetActive(true);
            myRetry.text = "Retry Mission";
        }
        else
        {
           myBTAbortMission.SetActive(false);
           myRetry.text = "Respawn";
        }

        audio.Play();
        myWrite.ecrireMission("Mission  Failed", 1);

		i6Ads = (GUITexture)IASi6.GetComponent(typeof(GUITexture));

		float h = 250.0f * Config.WidthRatio;
		// pixelInset is measured from the screen bottom. With WidthRatio 1 on a 1080-pixel screen,
		// the 250 square sits at y 824, so its top edge is 6 pixels below the screen top.
		i6Ads.pixelInset = new Rect(6.0f * Config.WidthRatio, Screen.height - h - Config.WidthRatio * 6.0f, h, h);
		IASi6.SetActive(true);
    }

    public void onClick_Home()
    {
        JalreviaFastTraffic.desibleSpawn = false;
        JalreviaFastTraffic.inMission = false;
        Application.LoadLevel("menu");
    }
		
	private void ShowInt()
	{
		if (admobController != null) {
			// With PubHz 3, counter values 0, 3 and 6 trigger a show. If no interstitial is
			// loaded, one is requested and the counter is not advanced, so the next hide tries
			// again.
			if (Config.nbMissionJouer%Config.PubHz == 0) {
				if (admobController.isInterstitielLoaded()) {
					admobController.showInterstitial ();
					Config.nbMissionJouer++;
				} else {
					admobController.loadInterstitial ();
				}
			} else {
				if (!admobController.isInterstitielLoaded()) {
					admobController.loadInterstitial ();
				}
				Config.nbMissionJouer++;
			}
		}
	}
}
