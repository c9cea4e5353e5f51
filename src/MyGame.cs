/*
 * Sets the shared Config state on load, wires up both input readers and the pause box, and keeps
 * the controls hidden until more than one second of play has passed. Awake picks the starting
 * step. Start hides the controls and then either schedules the menu setup or hides the canvas.
 * Update routes input to the touch reader on mobile and to the keyboard reader elsewhere.
 */
using System;
using UnityEngine;

/// <summary>
/// Level driver. On the menu it pins the player at the spawn. In play it shows the controls after a
/// short wait and forwards touch or desktop input each frame.
/// </summary>
public class MyGame : MonoBehaviour
{
	private InputClavier inClavier;

	private InputTactil inTactil;

	private PauseGui pauseMenu;

	private GameObject allControl;

	private float countWait;

	private bool mustWait;

	public bool onMenu;

	private GameObject GuiControl;

	public CameraMove _CameraMove;

	private GameObject gameCanvas;

	public bool canPause;

	private void Awake()
	{
		// Step 7 is chosen only when the intro flag is set and an IntroCam object exists. Clearing
		// the flag makes later loads start at step 0.
		if (Config.showIntro && GameObject.Find("IntroCam"))
		{
			Config.Step = 7;
		}
		else
		{
			Config.Step = 0;
		}
		Config.showIntro = false;
		Config.winNbStar = 0;
		Config.PauseBecauseInterstitial = false;
		Config.comeFromOpengl = true;
		if (!Config.muteAll)
		{
			AudioListener.pause = false;
		}
	}

	private void Start()
	{
		this.gameCanvas = GameObject.Find("Canvas");
		this.inTactil = (InputTactil)base.gameObject.GetComponent(typeof(InputTactil));
		this.inTactil.StartMe();
		this.inClavier = (InputClavier)base.gameObject.GetComponent(typeof(InputClavier));
		this.inClavier.StartMe();
		this.pauseMenu = (PauseGui)GameObject.Find("PauseBox").GetComponent(typeof(PauseGui));
		if (Config.PadMode == 2)
		{
			GameObject.Find("RightPad").SetActive(false);
		}
		GameObject.Find("SecondButton").SetActive(false);
		this.allControl = GameObject.Find("AllControls");
		this.allControl.SetActive(false);
		Config.showGUI = false;
		this.countWait = 0f;
		this.mustWait = true;
		this.GuiControl = GameObject.Find("GuiControl");
		if (this.onMenu)
		{
			// Invoke calls the method by its name string, 0.01 seconds later, so renaming
			// onMenuFunc would break the menu setup.
			base.Invoke("onMenuFunc", 0.01f);
		}
		else
		{
			this.gameCanvas.SetActive(false);
		}
	}

	public void offMenu()
	{
		this.onMenu = false;
		this._CameraMove.enabled = true;
		base.GetComponent<Rigidbody>().isKinematic = false;
		this.GuiControl.SetActive(true);
		this.canPause = true;
	}

	public void onMenuFunc()
	{
		this.onMenu = true;
		this.canPause = false;
		Transform spawn = GameObject.Find("PlayerSpawn").transform;
		base.transform.position = spawn.position;
		base.transform.rotation = spawn.rotation;
		// The return value of setMyGame becomes _CameraMove. The camera is then disabled and
		// parked at CameraSpawn, while the kinematic body holds the player still.
		this._CameraMove = UnityEngine.Object.FindObjectOfType<CameraMove>().setMyGame(this);
		this._CameraMove.enabled = false;
		this._CameraMove.transform.position = GameObject.Find("CameraSpawn").transform.position;
		this._CameraMove.transform.rotation = GameObject.Find("CameraSpawn").transform.rotation;
		base.GetComponent<Rigidbody>().isKinematic = true;
		this.gameCanvas.SetActive(true);
		this.GuiControl.SetActive(false);
	}

	private void Update()
	{
		if (this.onMenu)
		{
			this.inTactil.onMenu();
			Config.showGUI = false;
			return;
		}
		if (!this._CameraMove.enabled)
		{
			this._CameraMove.enabled = true;
		}
		// The wait counter does not advance during step 7. Once it passes 1 second, the controls
		// appear and the step becomes 5; the movers switch it to 1 on the first nonzero input.
		if (this.mustWait && Config.Step != 7)
		{
			this.countWait += Time.deltaTime;
			if (this.countWait > 1f)
			{
				this.allControl.SetActive(true);
				Config.showGUI = true;
				Config.Step = 5;
				Config.LastStep = Config.Step;
				this.mustWait = false;
			}
		}
		if (Application.isMobilePlatform)
		{
			this.inTactil.UpdateMe();
		}
		else
		{
			this.inClavier.UpdateMe();
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.pauseMenu.askForPause();
		}
	}

	private void OnApplicationPause(bool isPause)
	{
		// A pause is requested only when a pause box exists, the step is not 3 and the
		// interstitial flag is clear. The flag is cleared on every call either way.
		if (isPause && Config.Step != 3 && this.pauseMenu && !Config.PauseBecauseInterstitial)
		{
			this.pauseMenu.askForPause();
		}
		else if (Config.Step == 3)
		{
			AudioListener.pause = true;
		}
		Config.PauseBecauseInterstitial = false;
	}
}
