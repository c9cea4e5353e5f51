/*
 * Runs the main menu. Awake and Start fill the stat labels, size the ad texture, send the launch
 * stat once and may show an interstitial. Buttons switch panels through SelectUi, which keeps one
 * panel visible and records it in StepDraw. Leaving the menu is two-step: onClickLoading or
 * loadGarage begins an async load with activation held back and sets StepLoading to 1. Update then
 * animates the label and, once ready, sets StepLoading to 2. onClickPlay releases the flight
 * scene, while the garage scene releases itself. The music position is saved to Config.AudioTime
 * before leaving and restored in OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a text and a tag string, both starting empty.
/// </summary>
public class OneLabel
{
	public string Text = string.Empty;
	public string Tag = string.Empty;
}

public class Menu46 : MonoBehaviour 
{
	public GameObject uiMenu;			
	public GameObject uiOption;			
	public GameObject uiAbout;			
	public GameObject uiPub;
	public GameObject uiPubIas;
	public GameObject uiPubQuit;
	public GameObject uiPubQuitYN;
	public GameObject uiPubQuitYNR;
	public GameObject uiLoading;
	public GameObject uiHangerLoading;
	public GameObject uiAds;
	public GameObject winScreen;
	public GameObject loseScreen;
	public Toggle optSound;
	public Toggle optLefthand;
	public Text Loading;
	public Text KMtext;
	public Text Speedtext;
	public Text Startext;
	public Text StarNbLabel;
	public GameObject BtGo;
	public GameObject BtLoading;
	public GameObject levelSelectMenu;
	/// <summary>
	/// Width in pixels of the IASi6 texture, scaled by Config.WidthRatio in Start.
	/// </summary>
	private float AdSizeI6;
	public GameObject IASi6;
	private AudioSource audioClic;
	/// <summary>
	/// Name of the panel SelectUi last showed, such as "Menu" or "Ads"; OnApplicationFocus checks
	/// it.
	/// </summary>
	private string StepDraw;
	/// <summary>
	/// Static so the pending load outlives this menu. It is null whenever no load is waiting for
	/// activation.
	/// </summary>
	public static AsyncOperation loadingLevel;
	/// <summary>
	/// 0 means idle, 1 means a load is in progress and Update is animating it, and 2 means the load
	/// is ready and the Go button is shown.
	/// </summary>
	private int StepLoading;
	private float countWait;
	/// <summary>
	/// Index 0 to 5 into the six-frame LOADING dot animation in Update.
	/// </summary>
	private int StepLoadingLabel;
	private float countLoadingLabel;
	public GameObject PreCloseMenu;
    private GameObject myCar;
    private AdmobController admobController;
    /// <summary>
    /// Set when a load starts, so that Update shows the banner ad once on its next frame.
    /// </summary>
    private bool showAdmobNow;
    /// <summary>
    /// True when the Quit panel should offer the rate button. setRateAndTabStar sets it.
    /// </summary>
    private bool showRate;
    /// <summary>
    /// Set by the Pub and Quit panels, so that the next return to Menu resets the backscreen
    /// banners once.
    /// </summary>
    private bool HaveToRefreshAdsBackscreen;
    /// <summary>
    /// Marks a load started by loadGarage. Update then activates the scene on its own instead of
    /// waiting for onClickPlay.
    /// </summary>
    private bool loadingGarage;
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	private int AdCount;

    void Awake()
    {
        showAdmobNow = false;
        StepLoading = 0;
        // The max speed label shows Config.MaxSpeed multiplied by Config.SpeedAdjust, rounded to
        // whole units.
        KMtext.text = "Total Distance : " + Config.DistanceKM.ToString("F1") + " km";
		Speedtext.text = "Max Speed : " + (Config.MaxSpeed * Config.SpeedAdjust).ToString("F0") + " km/h";
		Startext.text = "Bonus stars found : " + PlayerPrefs.GetInt("findstars", 0) + " / 10";
		StarNbLabel.text = ": " + Config.STARS.ToString();
		optLefthand.isOn = Config.leftHand;
		// The sound toggle mirrors muteAll directly, so a checked box means muted.
		optSound.isOn = Config.muteAll;
    }
	
    // Use this for initialization
	void Start () 
	{
		myCar = GameObject.Find("Player");

        GUITexture itemToGui = (GUITexture)IASi6.GetComponent(typeof(GUITexture));
		// A WidthRatio of 2 gives a 350 × 560 pixel inset, because the height is always 1.6 times
		// the width.
		AdSizeI6 = 175.0f * Config.WidthRatio;
		float AdHeight = AdSizeI6 * 1.6f;
		itemToGui.pixelInset = new Rect(0.0f, 0.0f, AdSizeI6, AdHeight);

		if (!Config.muteAll)
		{
            AudioListener.pause = false;
		}

		audioClic = GameObject.Find("ClicButton").audio;

        // Stat
		if (!Config.StatOnce)
		{
			Config.StatOnce = true;
			SendStat();
		}

        SelectUi("Menu");

		admobController = null;
		if (GameObject.Find("Admob") != null)
		{
			// The ad controller is optional. Every later use checks it for null, so the menu still
			// works without an "Admob" object.
			admobController = (AdmobController) GameObject.Find("Admob").GetComponent(typeof(AdmobController));
			if (!Config.NOADS)
			{
				// False means the call follows the PubHz rotation and does not force an
				// interstitial.
				LoadAndDisplayInt(false);
			}
		}

        setRateAndTabStar();
	}
	
    void OnApplicationFocus(bool hasFocus)
    {
        // Returning from an interstitial while the "Ads" panel is up cancels the timed return and
        // goes back to the menu at once. CancelInvoke clears every pending Invoke on this
        // component.
        if (hasFocus && StepDraw == "Ads")
        {
            this.CancelInvoke();
            SelectUiMenu();
        }   
    }

	void OnEnable ()
	{
		// Resumes the music from the position saved before the last scene change.
		this.audio.time = Config.AudioTime;
		if (!this.audio.isPlaying && !Config.muteMusic)
			this.audio.Play();
	}

    void OnApplicationPause(bool isPause)
    {
		// While MyGame reports being on its menu, pause and resume are ignored entirely, including
		// the ad calls.
		if (FindObjectOfType<MyGame>() && FindObjectOfType<MyGame>().onMenu)
		{
			return;
		}
        if (!isPause)
        {
            // Unity resumes audio on focus return, so a muted player's listener is paused again
            // here.
            if (Config.muteAll)
                AudioListener.pause = true;
        }

        if (isPause && admobController != null)
        {
            admobController.pauseAd();
        }
        if (!isPause && admobController != null)
        {
            admobController.resumeAd();
        }
    } 

	public void okGetPubImage()
	{
	}
	
	public void SelectUiMenu()
	{
        SelectUi("Menu");
	}

    private void SelectUi(string ui)
    {
        // Every listed panel is hidden first, so exactly one panel from this list ends up visible.
        // A name that matches no branch, such as "None", leaves them all hidden.
        uiMenu.SetActive(false);
		uiOption.SetActive(false);
		uiAbout.SetActive(false);  
        uiPub.SetActive(false);
        uiLoading.SetActive(false);
        uiHangerLoading.SetActive(false);
        uiAds.SetActive(false);
        IASi6.SetActive(false);          
        winScreen.SetActive(false);
        loseScreen.SetActive(false);
        levelSelectMenu.SetActive(false);

        if (ui == "Menu")
        {
            uiMenu.SetActive(true);
            IASi6.SetActive(true);
            if (HaveToRefreshAdsBackscreen)
            {
                // Runs only after the Pub or Quit panel was shown. The flag is then cleared, so
                // the reset happens once per visit.
                IAS_Manager.Instance.ResetBackscreenBanners();
            }
            HaveToRefreshAdsBackscreen = false;
        }
        else if (ui == "About")
        {
            uiAbout.SetActive(true);
        }
        else if (ui == "Option")
        {
            uiOption.SetActive(true);                    
        }
        else if (ui == "Ads")
        {
			uiAds.SetActive(true);
            // The "Ads" panel returns to the menu by itself after 1.5 s, unless OnApplicationFocus
            // gets there first.
            Invoke("SelectUiMenu", 1.5f);
        }
        else if (ui == "Pub")
        {
            HaveToRefreshAdsBackscreen = true;
            uiPub.SetActive(true);
            uiPubIas.SetActive(true);
            uiPubQuit.SetActive(false);          
        }
        else if (ui == "Quit")
        {
            HaveToRefreshAdsBackscreen = true;
            uiPub.SetActive(true);
            uiPubIas.SetActive(false);
            uiPubQuit.SetActive(true);
            // The rate button version of the quit panel replaces the plain yes/no version. Only
            // one of the two is active.
            if (showRate)
            {
                uiPubQuitYN.SetActive(false);
                uiPubQuitYNR.SetActive(true);
            }
            else
            {
                uiPubQuitYN.SetActive(true);
                uiPubQuitYNR.SetActive(false);
            }
        }
        else if (ui == "Loading")
        {
            uiLoading.SetActive(true);
        }
		else if (ui == "Level Select")
		{
			levelSelectMenu.SetActive(true);
		}
        else if (ui == "HangerLoading")
        {
            uiHangerLoading.SetActive(true);
        }
        else if (ui == "None")
        {
    	}

		StepDraw = ui;
	}

	private void setRateAndTabStar()
	{
		// Adds up the stars stored for each mission under "mission_" plus its Id. Missing keys
		// count as 0.
		int starTotal = 0;
		for (int i=0;i<Config.AllMissions.Count;i++)
		{
			starTotal += PlayerPrefs.GetInt("mission_" + Config.AllMissions[i].Id.ToString(), 0 );
		}

        showRate = false;
        int rate = PlayerPrefs.GetInt("already_rate", 0);
        // For example, 7 stars and no earlier rating shows the rate button, while 6 stars does
        // not.
        if (rate == 0 && starTotal > 6)
        {
            showRate = true;
        }
	}

    private void SendStat()
    {
        // The "firstlaunch" key decides between a first-launch report (type 0) and a return-visit
        // report (type 1), and it is set at once so the first-launch branch runs only once per
        // install.
        int first = PlayerPrefs.GetInt("firstlaunch", 0);
        if (first == 0)
        {
            PlayerPrefs.SetInt("firstlaunch", 1);

            // Three local notifications with ids 1, 2 and 3 are scheduled, only on first launch.
            LocalNotification.SendNotification(1, 86400, "New Helicopter !", "A new fantastic copter is available !", Color.white, true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
            LocalNotification.SendNotification(2, 604800, "New Helicopter !", "A new fantastic copter is available !", Color.white, true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
            LocalNotification.SendNotification(3, 1209600, "New Helicopter !", "A new fantastic copter is available !", Color.white, true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
            string req = "http://www.stats-host.example/heli/version.php?do=new&type=copteroffroadi6";
            WWW www = new WWW(req);
            StartCoroutine(WaitForGetRequest(www, 0));
        }
        else
        {
            string req = "http://www.stats-host.example/heli/version.php?do=visit&type=copteroffroadi6";
            WWW www = new WWW(req);
            StartCoroutine(WaitForGetRequest(www, 1));
        }
    }

    private IEnumerator WaitForGetRequest(WWW www, int type)
    {
        // Yielding the WWW object suspends the coroutine until the request finishes.
        yield return www;

        if (www.error == null)
        {
            if (Config.DEBUG)
            {
                if (type == 0)
                    Debug.Log("Stat Ok : FirstLaunch");
                if (type == 1)
                    Debug.Log("Stat Ok : ReLaunch");
            }
            if (www.text.Length > 0)
            {
                // The reply is read line by line. The first line is the ad provider number, stored
                // in Config and saved to PlayerPrefs only when it changes.
                string[] arrayResp = www.text.Split('\n');
                int pubprovider = int.Parse(arrayResp[0]);
                if (pubprovider != Config.PubProvider)
                {
                    Config.PubProvider = pubprovider;
                    PlayerPrefs.SetInt("pubprovider", pubprovider);
                    PlayerPrefs.Save();
                }
                if (arrayResp.Length >= 2)
                {
                    int tmpHz = int.Parse(arrayResp[1]);
                    // The second line changes Config.PubHz only when it is 1 to 4, and it is not
                    // saved. For example, the reply "2\n3" sets provider 2 and PubHz 3.
                    if (tmpHz > 0 && tmpHz < 5)
                    {
                        Config.PubHz = tmpHz;
                    }
                }
            }
        }
        else
        {
            if (Config.DEBUG)
                Debug.Log("Stat Error : " + www.error);
        }
    }
	
    /// ///////////////////////////// MENU 
    
    public void onClickFB()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio");
    }
    public void onClickOption()
    {
		audioClic.Play();
        SelectUi("Option");
    }
    public void onClickAbout()
    {
		audioClic.Play();
        SelectUi("About");
    }
    public void onClickPub()
    {
        audioClic.Play();
        SelectUi("Pub");
    }
	public void onClickLevelSelect()
	{
		audioClic.Play();
		SelectUi("Level Select");		
		// Moves the main camera to the position and rotation of the levelSelectCamPos object.
		Camera.main.transform.position = GameObject.Find("levelSelectCamPos").transform.position;
		Camera.main.transform.rotation = GameObject.Find("levelSelectCamPos").transform.rotation;
	}
    public void onClickLoading()
    {
        audioClic.Play();
        SelectUi("Loading");
		// The ad is not shown here. Update shows it on its first loading frame.
		showAdmobNow = true;

		StepLoading = 1;
		StepLoadingLabel = 0;
		countWait = 0;
		countLoadingLabel = 0;

		// The playback position is saved before stopping, so OnEnable can resume the track later.
		if (this.audio.isPlaying)
		{
			Config.AudioTime = this.audio.time;
		}
		this.audio.Stop();
		BtGo.SetActive(false);
		BtLoading.SetActive(true);
		loadingLevel = Application.LoadLevelAsync("FreeFlight");
		// With activation held back, Unity's load progress stops at 0.9, which is what Update's
		// check for more than 0.8 waits for.
		loadingLevel.allowSceneActivation = false;
    }
   
	public void onClickPlay()
	{
		// Needs a load started by onClickLoading, since loadingLevel is used without a null check.
		// Releasing activation lets that load finish and switch scenes.
		loadingLevel.allowSceneActivation = true;
		loadingLevel = null;
		hideAdmob();
	}
	
	public void onClickPlayAbort()
	{
		// The pending load is released and then replaced right away by a synchronous load of
		// "Menu".
		loadingLevel.allowSceneActivation = true;
		loadingLevel = null;
		hideAdmob();
		Application.LoadLevel("Menu");
	}

    public void onClickGarage()
    {
        if (this.audio.isPlaying)
        {
            Config.AudioTime = this.audio.time;
        }
        this.audio.Stop();

        loadGarage();
    }

    public void onClickBack()
    {
		audioClic.Play();
        // Tells MyGame to return to its menu state before the menu panel is shown.
        FindObjectOfType<MyGame>().onMenuFunc();
        SelectUi("Menu");
    }
    public void onClickQuitYes()
    {
        Application.Quit();
    }
    public void onClickQuitNo()
    {
		audioClic.Play();
		SelectUi("Menu");
    }
    public void onClickQuitRate()
    {
		audioClic.Play();
        // Setting "already_rate" keeps showRate false from the next setRateAndTabStar onward, so
        // the rate button is offered until the player uses it.
        PlayerPrefs.SetInt("already_rate", 1);
        Application.OpenURL("market://details?id=" + Config.BundleID);
    }

    /// <summary>
    /// Follows the same sequence as onClickLoading, but loads "Garage", shows the hangar loading
    /// panel and does not set showAdmobNow, so no banner is shown for this load.
    /// </summary>
    private void loadGarage()
    {
        audioClic.Play();
        SelectUi("HangerLoading");
        StepLoading = 1;
        StepLoadingLabel = 0;
        countWait = 0;
        countLoadingLabel = 0;

        if (this.audio.isPlaying)
        {
            Config.AudioTime = this.audio.time;
        }

        this.audio.Stop();
        BtGo.SetActive(false);
        BtLoading.SetActive(true);

        loadingLevel = Application.LoadLevelAsync("Garage");
        loadingLevel.allowSceneActivation = false;

        loadingGarage = true;
    }
    
    public void showRateScreen()
    {
        // Resets the backscreen banners before showing PreCloseMenu. The Escape key reaches this
        // through Update.
        IAS_Manager.Instance.ResetBackscreenBanners();
        PreCloseMenu.SetActive(true);
    }

	public void onClickOptionSound()
	{
		Config.muteAll = optSound.isOn;
		// audioClic is assigned only in Start, so a call before Start finds it null and skips the
		// click.
		if (audioClic != null)
		{
			audioClic.Play();
		}
		if (Config.muteAll)
		{
			PlayerPrefs.SetInt("muteall", 1);
			AudioListener.pause = true;
		}
		else
		{
			PlayerPrefs.SetInt("muteall", 0);
			AudioListener.pause = false;
		}
	}	

	public void onClickOptionLefthand()
	{
		Config.leftHand = optLefthand.isOn;
		if (audioClic != null)
		{
			audioClic.Play();
		}
		if (Config.leftHand)
		{
			PlayerPrefs.SetInt("lefthand", 1);
		}
		else
		{
			PlayerPrefs.SetInt("lefthand", 0);
		}
	}

    void Update()
    {

		// keyboard fix
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			// While on the menu and not loading, Escape opens the pre-close menu. In every case
			// the frame ends here, so a loading frame with Escape pressed makes no progress.
			if (FindObjectOfType<MyGame>().onMenu && StepLoading == 0)
			{
				FindObjectOfType<Menu46>().showRateScreen();
			}
			return;
		}
		
		if (StepLoading == 1)
		{
			if (showAdmobNow)
			{
				showAdmob();
				showAdmobNow = false;
			}

			countWait += Time.deltaTime;
			countLoadingLabel += Time.deltaTime;
			// The label moves on one frame every 0.2 s through six frames, from no dots up to
			// three and back, so a full cycle takes 1.2 s.
			if (countLoadingLabel > 0.2f)
			{
				countLoadingLabel = 0;
				if (StepLoadingLabel == 0)
				{		
					Loading.text = "LOADING";
				}
				else if (StepLoadingLabel == 1)
				{		
					Loading.text = "LOADING.";
				}
				else if (StepLoadingLabel == 2)
				{		
					Loading.text = "LOADING..";
				}
				else if (StepLoadingLabel == 3)
				{		
					Loading.text = "LOADING...";
				}
				else if (StepLoadingLabel == 4)
				{		
					Loading.text = "LOADING..";
				}
				else if (StepLoadingLabel == 5)
				{		
					Loading.text = "LOADING.";
				}
				StepLoadingLabel++;
				if (StepLoadingLabel > 5)
				{
					StepLoadingLabel = 0;
				}
			}

			// Ready needs at least 3.8 s of waiting, skipped when NOADS is set, and load progress
			// above 0.8. Once StepLoading becomes 2, this block no longer runs.
			if (countWait > 3.8f || Config.NOADS)
			{
				if (loadingLevel != null && loadingLevel.progress > 0.8f)
				{
					StepLoading = 2;
					BtGo.SetActive(true);
					BtLoading.SetActive(false);
					countWait = 0;
					if (this.loadingGarage)
					{
						// The garage scene activates as soon as it is ready. The flight scene
						// waits for onClickPlay.
						loadingLevel.allowSceneActivation = true;
						loadingLevel = null;
					}
				}
			}
		}

    }
    
    private void hideAdmob()
    {
		if (admobController != null)
		{
			admobController.hideAd();
		}
    }
    private void showAdmob()
    {
		if (admobController != null)
		{		
			// A full ad is shown only when the controller does not report isAdMini.
			if (!admobController.isAdMini())
			{
				admobController.showAd();
			}
		}
    }
	private void LoadAndDisplayInt(bool force)
	{
		if (admobController != null)
		{			
			// An interstitial is due when (nbMissionMenu - 1) % PubHz == 0. With PubHz 3 that is
			// counts 1, 4 and 7; with PubHz 1 every count from 1. If none is loaded on its turn, the
			// counter stays put and the next call tries again.
			if (force || (Config.nbMissionMenu - 1) % Config.PubHz == 0)
			{
				if (admobController.isInterstitielLoaded()) 
				{
                    // The counter moves on only when an interstitial is actually shown. The "Ads"
                    // panel then covers the menu until its timed or focus return.
                    Config.nbMissionMenu++;
					SelectUi("Ads");
                    admobController.showInterstitial();
				}
				else
				{
					admobController.loadInterstitial();
				}
			}
			else
			{
				// Off its turn, an interstitial is still loaded ahead of time, so one is ready
				// when its turn comes.
				if (!admobController.isInterstitielLoaded()) 
				{
					admobController.loadInterstitial();
				}
                if (!force)
                {
                    Config.nbMissionMenu++;
                }
			}
		}
	}
}
