/*
 * Keeps the state of several on-screen texts that other scripts set through its methods, and draws
 * them in OnGUI scaled by Config's width and height ratios. Top-left status, beacon distance and
 * instruction need Config.showGUI; the limit warning, pause label and mission result show
 * regardless. Clear empties all but the pause flag, which only clearPause lowers.
 */
using UnityEngine;

/// <summary>
/// On-screen texts: top-left status, beacon distance, timed instructions, limit and pause warnings,
/// and the mission result.
/// </summary>
public class Write : MonoBehaviour
{
	public bool hasFailedExplication;
	public string failedExplication = "";

	private string topLeftText = "";
	private int topLeftStyle;
	private bool topLeftShow;
	private bool textFin;

	private string instructionText;
	private float instructionStart;
	private float instructionTime;

	private bool limitOn;
	private string limitText = "";

	private bool pauseOn;

	private string missionText = "";
	private int missionStyle;

	private Transform beacon;
	private Transform myPlayer;

	void Awake()
	{
		myPlayer = GameObject.Find("Player").transform;
	}

	public void ecrireTopLeft(string text, int style, bool show)
	{
		topLeftText = text;
		topLeftStyle = style;
		topLeftShow = show;
	}

	public void InstructionMsg(string text, float time, float delay)
	{
		instructionText = text;
		// The text appears delay seconds from now and lasts time seconds; time 0 keeps it until
		// InstructionEnd or Clear. Time 10, delay 0.5 shows it from 0.5 to 10.5 seconds ahead.
		instructionStart = Time.time + delay;
		instructionTime = time;
	}

	public void InstructionEnd()
	{
		instructionText = null;
	}

	public void ecrireLimit(bool on, string text)
	{
		limitOn = on;
		limitText = text;
	}

	public void ecrirePause()
	{
		pauseOn = true;
	}

	public void clearPause()
	{
		pauseOn = false;
	}

	public void ecrireMission(string text, int style)
	{
		missionText = text;
		missionStyle = style;
	}

	public void changeBeacon(Transform target)
	{
		beacon = target;
	}

	public void changeTextFin()
	{
		textFin = true;
	}

	public void Clear()
	{
		topLeftText = "";
		topLeftShow = false;
		textFin = false;
		instructionText = null;
		limitOn = false;
		missionText = "";
		hasFailedExplication = false;
		failedExplication = "";
		beacon = null;
	}

	void OnGUI()
	{
		GUI.skin = Config.guiskin;
		float w = Config.WidthRatio;
		float h = Config.HeightRatio;
		float center = Screen.width / 2.0f;

		if (Config.showGUI)
		{
			if (topLeftShow && topLeftText != "")
				GUI.Label(new Rect(140.0f * w, 8.0f * h, 500.0f * w, 40.0f * h), topLeftText, "TopLeft" + (textFin ? 2 : topLeftStyle));

			if (beacon)
				GUI.Label(new Rect(140.0f * w, 48.0f * h, 300.0f * w, 40.0f * h), Mathf.RoundToInt(Vector3.Distance(myPlayer.position, beacon.position)) + " m", "Beacon");

			if (instructionText != null && Time.time >= instructionStart && (instructionTime == 0f || Time.time < instructionStart + instructionTime))
				GUI.Label(new Rect(center - 300.0f * w, Screen.height * 0.25f, 600.0f * w, 80.0f * h), instructionText, "Instruction");
		}

		if (limitOn)
			GUI.Label(new Rect(center - 300.0f * w, Screen.height / 2.0f - 40.0f * h, 600.0f * w, 80.0f * h), limitText, "Limit");

		if (pauseOn)
			GUI.Label(new Rect(center - 300.0f * w, 20.0f * h, 600.0f * w, 60.0f * h), "Pause", "Pause");

		if (missionText != "")
		{
			// Same rectangle as the pause label, so both overlap when set together.
			GUI.Label(new Rect(center - 300.0f * w, 20.0f * h, 600.0f * w, 60.0f * h), missionText, "Mission" + missionStyle);
			if (hasFailedExplication)
				GUI.Label(new Rect(center - 300.0f * w, 80.0f * h, 600.0f * w, 40.0f * h), failedExplication, "Explication");
		}
	}
}
