/*
 * Runs the pause menu. askForPause toggles between playing and paused: it freezes time and audio,
 * hides the touch controls and shows an ad texture, then restores them on resume. When the menu
 * opens, InitPauseDiag syncs the control-mode buttons, quality sliders and mission-dependent
 * buttons with Config. Control-mode and quality choices are written to Config and saved in
 * PlayerPrefs. Each widget array is updated as a whole, so every copy shows the same state. The
 * action buttons resume first and then retry, abort or load another scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class PauseGui : MonoBehaviour {

    private GameObject allControl;

    private Write myWrite;

    private ManageGUI myGui;
    private ManageQuality myQuality;

    public Text[] textQuality;
    public Text[] textControl;
    public Image[] imgCtrlButton, imgCtrlWheel, imgCtrlGyro;
    public Sprite ctrlEZ1, ctrlEZ2, ctrlHARD1, ctrlHARD2, ctrlGYRO1, ctrlGYRO2;
    public Slider[] sliderQuality;

	/// <summary>
	/// True while InitPauseDiag replays the saved control mode, so the onClick_Control handlers
	/// skip showing or hiding the right pad. It is cleared at the end of that method.
	/// </summary>
	private bool InitOnce = true;
    /// <summary>
    /// Whether AllControls was active when the pause began, used to restore it on resume.
    /// </summary>
    private bool lastControlActive = true;
    
	private ManageMission myMissions;

	public GameObject[] buttonResetGyro, tutorialGyro;
    public GameObject buttonGarage, buttonRetryMission, buttonAbortMission, buttonRespawn;
    public GameObject[] buttonGyro;
    public GameObject IASi6;
	private GUITexture i6Ads;
    
    void Awake()
    {
        allControl = GameObject.Find("AllControls");
        myQuality = (ManageQuality)GameObject.Find("Fps").GetComponent(typeof(ManageQuality));
        myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));

        myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        myMissions = GameObject.Find("Missions").GetComponent<ManageMission>();

    }

    void InitPauseDiag()
    {
		InitOnce = true;

        // Replays the stored mode through the click handlers to refresh sprites and labels. These
        // handlers also save the same value to PlayerPrefs again, and mode 2 also resets the gyro
        // roll.
        if(Config.PadMode == 0) onClick_ControlEZ();
        if (Config.PadMode == 1) onClick_ControlHARD();
        if (Config.PadMode == 2) onClick_ControlGYRO();

        // Quality values -1, 0 and 1 map to slider positions 0, 0.5 and 1; any other value leaves
        // the sliders and labels as they were.
        if (Config.Quality == -1)
        {
            for(int i = 0; i < sliderQuality.Length; i++)
                sliderQuality[i].value = 0.0f;
            for(int i = 0; i < textQuality.Length; i++)
                textQuality[i].text = "Quality : Fast";

        }
        if (Config.Quality == 0)
        {
            for (int i = 0; i < sliderQuality.Length; i++)
                sliderQuality[i].value = 0.5f;
            for (int i = 0; i < textQuality.Length; i++)
                textQuality[i].text = "Quality : Normal";

        }
        if (Config.Quality == 1)
        {
            for (int i = 0; i < sliderQuality.Length; i++)
                sliderQuality[i].value = 1.0f;
            for (int i = 0; i < textQuality.Length; i++)
                textQuality[i].text = "Quality : High";

        }

        // A non-zero MissionStep means a mission is running, so retry and abort are shown instead
        // of respawn and garage.
        if (Config.MissionStep != 0)
        {
            buttonRespawn.SetActive(false);
            buttonAbortMission.SetActive(true);
            buttonGarage.SetActive(false);
            buttonRetryMission.SetActive(true);

            // Mission type 33 disables the first gyro button and shows every gyro tutorial item;
            // other missions re-enable that button and hide the tutorial.
            if (Config.currentMISSION != null && Config.currentMISSION.Type == 33)
            {
                buttonGyro[0].GetComponent<Button>().enabled = false;
                for(int i = 0; i < tutorialGyro.Length; i++)
                    tutorialGyro[i].SetActive(true);
            }
            else
            {
                buttonGyro[0].GetComponent<Button>().enabled = true;
                for (int i = 0; i < tutorialGyro.Length; i++)
                    tutorialGyro[i].SetActive(false);
            }
        }
        else
        {
            buttonRespawn.SetActive(true);
            buttonAbortMission.SetActive(false);
            buttonGarage.SetActive(true);
            buttonRetryMission.SetActive(false);

            for (int i = 0; i < buttonGyro.Length; i++)
                buttonGyro[i].GetComponent<Button>().enabled = true;
            buttonGyro[0].SetActive(true);
            for (int i = 0; i < tutorialGyro.Length; i++)
                tutorialGyro[i].SetActive(false);
        }
		InitOnce = false;
    }

    public void onClick_ControlEZ()//EZ
    {
        for (int i = 0; i < imgCtrlButton.Length; i++)
            imgCtrlButton[i].sprite = ctrlEZ1;
        for (int i = 0; i < imgCtrlWheel.Length; i++)
            imgCtrlWheel[i].sprite = ctrlHARD2;
        for (int i = 0; i < imgCtrlGyro.Length; i++)
            imgCtrlGyro[i].sprite = ctrlGYRO2;

        for (int i = 0; i < textControl.Length; i++)
            textControl[i].text = "Control : Joystick";

        Config.PadMode = 0;
		if (!InitOnce) myGui.guiRightPad.gameObject.SetActive(true);
        for (int i = 0; i < buttonResetGyro.Length; i++)
            buttonResetGyro[i].SetActive(false);

        // Each mode change is saved at once under the "pad" key.
        PlayerPrefs.SetInt("pad", Config.PadMode);
        PlayerPrefs.Save();
    }

    public void onClick_ControlHARD()//hard
    {
        for (int i = 0; i < imgCtrlButton.Length; i++)
            imgCtrlButton[i].sprite = ctrlEZ2;
        for (int i = 0; i < imgCtrlWheel.Length; i++)
            imgCtrlWheel[i].sprite = ctrlHARD1;
        for (int i = 0; i < imgCtrlGyro.Length; i++)
            imgCtrlGyro[i].sprite = ctrlGYRO2;

        for (int i = 0; i < textControl.Length; i++)
            textControl[i].text = "Control : Mode 2-3";

        Config.PadMode = 1;
        if (!InitOnce) myGui.guiRightPad.gameObject.SetActive(true);
        for (int i = 0; i < buttonResetGyro.Length; i++)
            buttonResetGyro[i].SetActive(false);

        PlayerPrefs.SetInt("pad", Config.PadMode);
        PlayerPrefs.Save();
    }

    public void onClick_ControlGYRO()
    {
        for (int i = 0; i < imgCtrlButton.Length; i++)
            imgCtrlButton[i].sprite = ctrlEZ2;
        for (int i = 0; i < imgCtrlWheel.Length; i++)
            imgCtrlWheel[i].sprite = ctrlHARD2;
        for (int i = 0; i < imgCtrlGyro.Length; i++)
            imgCtrlGyro[i].sprite = ctrlGYRO1;

        for (int i = 0; i < textControl.Length; i++)
            textControl[i].text = "Control : Gyro";

        Config.PadMode = 2;
        // Gyro mode hides the right pad, shows the reset-gyro buttons and, through
        // onClick_ResetGyro, recenters the roll on the Player's InputGyro.
        if (!InitOnce) myGui.guiRightPad.gameObject.SetActive(false);

        for (int i = 0; i < buttonResetGyro.Length; i++)
            buttonResetGyro[i].SetActive(true);


        PlayerPrefs.SetInt("pad", Config.PadMode);
        PlayerPrefs.Save();

        onClick_ResetGyro();
    }

    public void onClick_Resume()
    {
        askForPause();
    }

	public void onClick_Retry()
	{
		// This runs while paused, so askForPause here resumes the game before the mission is
		// aborted.
		GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
        askForPause();
        JalreviaFastTraffic.desibleSpawn = false;
        JalreviaFastTraffic.inMission = false;
        myMissions.onClickAbortMission();
	}


    public void onClick_RetryMission()
    {
        GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
        askForPause();
        myMissions.onClickRetryMissionDuringMission();
    }

    public void onClick_Garage()
    {
        JalreviaFastTraffic.desibleSpawn = false;
        JalreviaFastTraffic.inMission = false;
        // Time.timeScale is global and survives the scene load, so it is reset from the pause
        // value of 0 first.
        Time.timeScale = 1.0f;
        Application.LoadLevel("Garage");
    }

    public void onClick_ResetGyro()
    {
        GameObject.Find("Player").GetComponent<InputGyro>().ResetRoll();
    }

    public void onClick_Home()
    {
        Time.timeScale = 1.0f;
        JalreviaFastTraffic.desibleSpawn = false;
        JalreviaFastTraffic.inMission = false;
        Application.LoadLevel("Menu");
    }

	public void onClick_Quality()
	{
        // The value comes from the last slider that is active in the hierarchy, falling back to
        // the first slider, so sliderQuality must not be empty.
        float val = sliderQuality[0].value;
        for (int i = 0; i < sliderQuality.Length; i++)
        {
            if (sliderQuality[i].gameObject.activeInHierarchy)
                val = sliderQuality[i].value;
        }


        // The slider range is split into thirds: 0.2 gives Fast, 0.5 gives Normal and 0.8 gives
        // High. The slider itself is not snapped to 0, 0.5 or 1 here.
        if (val < 1.0f / 3.0f)
        {//fast
            Config.Quality = -1;
            myQuality.SetQuality(0.0f);
            PlayerPrefs.SetInt("quality", Config.Quality);
            PlayerPrefs.Save();

            for (int i = 0; i < textQuality.Length; i++)
                textQuality[i].text = "Quality : Fast";

        }
		else if (val > 2.0f / 3.0f)
        {//high
            Config.Quality = 1;
            myQuality.SetQuality(1.0f);
            PlayerPrefs.SetInt("quality", Config.Quality);
            PlayerPrefs.Save();
            for (int i = 0; i < textQuality.Length; i++)
                textQuality[i].text = "Quality : High";
        }
        else
        {//normal
            Config.Quality = 0;
            myQuality.SetQuality(0.5f);
            PlayerPrefs.SetInt("quality", Config.Quality);
            PlayerPrefs.Save();
            for (int i = 0; i < textQuality.Length; i++)
                textQuality[i].text = "Quality : Normal";
        }
	}

	public void askForPause()
    {
		// Throws if no MyGame exists in the scene. When canPause is false, the request is dropped.
		if (!FindObjectOfType<MyGame>().canPause) return;

        // In steps 2 and 6 only audio is paused; there is no menu and no time freeze, and this
        // method never unpauses that audio.
        if (Config.Step == 2 || Config.Step == 6)
        {
            AudioListener.pause = true;
            return;
        }
        // Steps 8, 9 and 10 ignore pause requests.
        if (Config.Step == 8 || Config.Step==9 || Config.Step==10)
        {
            return;
        }

        if (Config.Step != 3)
        {


            // Step 3 marks the paused state, and the previous step is kept in LastStep so resume
            // can return to it.
            Config.LastStep = Config.Step;
            Config.Step = 3;

            lastControlActive = allControl.activeSelf;
            allControl.SetActive(false);
            Config.showGUI = false;
            myWrite.ecrirePause();

            // A time scale of 0 stops scaled time and physics, while the uGUI menu still responds.
            Time.timeScale = 0.0f;
            AudioListener.pause = true;

            InitPauseDiag();
            GetComponentInParent<ManageDialog>().showPause(true);


			i6Ads = (GUITexture)IASi6.GetComponent(typeof(GUITexture));
			float size = 200.0f * Config.WidthRatio;
			// The ad square is 200 × WidthRatio, 6 × WidthRatio from the left edge and centred
			// vertically.
			i6Ads.pixelInset = new Rect(6.0f * Config.WidthRatio, Screen.height / 2.0f - size / 2.0f, size, size);
			IASi6.SetActive(true);
        }
        else
        {
            // Controls come back if they were active before the pause or were switched on while
            // paused.
            allControl.SetActive((lastControlActive || allControl.activeSelf));
            Config.showGUI = true;
            Time.timeScale = 1.0f;
            // Audio stays paused when everything is muted.
            if (!Config.muteAll) AudioListener.pause = false;
            Config.Step = Config.LastStep;
            // Step 7 is not restored; resuming from it leads to step 0.
            if (Config.Step == 7)
                Config.Step = 0;
            myWrite.clearPause();
            GetComponentInParent<ManageDialog>().showPause(false);
			IASi6.SetActive(false);
			IAS_Manager.Instance.ResetMainBanners (-1);
        }
    }

   
}
