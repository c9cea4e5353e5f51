/*
 * Holds the game's global state as static fields, filled by a static constructor that runs at the
 * first use of Config. That constructor loads stored settings and totals from PlayerPrefs, sizes
 * the screen against a 960 by 640 reference and sorts the device by diagonal inches, builds the
 * mission list through InitMissions and adds up the stars saved for each mission. Screen and
 * PlayerPrefs must therefore be ready before Config is first touched.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Global game state: screen ratios and device size, settings kept in PlayerPrefs, the missions,
/// and the current mission's score and stars.
/// </summary>
public static class Config
{
	const float RefWidth = 960f, RefHeight = 640f;

	public static bool DEBUG = false;
	public static readonly bool NOADS = false;
	public static string BundleID = "com.example.heli";

	public static float WidthRatio;
	public static float HeightRatio;
	public static float screenDPI;
	public static bool Tablette;
	public static bool MiniTablette;
	public static bool Mini;

	public static bool muteAll;
	public static bool muteMusic;
	public static bool leftHand;
	public static int PadMode;
	public static int Quality;
	public static int PubProvider;
	public static int PubHz = 3;
	public static bool StatOnce;
	public static int nbMissionMenu;
	public static int nbMissionJouer;
	public static bool PauseBecauseInterstitial;
	public static bool comeFromOpengl;
	public static float AudioTime;

	public static float DistanceKM;
	public static float MaxSpeed;
	/// <summary>
	/// Converts metres per second into km/h; CarPhysics applies it to the rigidbody speed.
	/// </summary>
	public static float SpeedAdjust = 3.6f;
	public static float TwoPi = Mathf.PI * 2f;

	public static bool LOW_FPS;
	public static bool VERY_LOW_FPS;
	public static bool forceLOWFPS;
	public static int constLowFps1 = 20;
	public static int constLowFps2 = 12;
	public static float ObjectDistance;
	public static bool refreshObjectQuality;
	public static float refreshObjectQualityTime;
	public static GUISkin guiskin = new GUISkin();

	public static int Step;
	public static int LastStep;
	public static int MissionStep;
	public static bool showGUI;
	public static bool showIntro = true;
	public static bool missionTutorial;

	public static List<OneMission> AllMissions;
	public static OneMission currentMISSION;
	public static int nbMission;
	public static int STARS;
	public static float currentScore;
	public static float currentScore2;
	public static float currentScore3;
	public static string winScore = "0";
	public static int winNbStar;

	public static Vector3 ForcePositionCopter = Vector3.zero;
	public static Quaternion ForceRotationCopter = Quaternion.identity;

	static Config()
	{
		muteAll = PlayerPrefs.GetInt("muteall", 0) == 1;
		leftHand = PlayerPrefs.GetInt("lefthand", 0) == 1;
		PadMode = PlayerPrefs.GetInt("pad", 0);
		Quality = PlayerPrefs.GetInt("quality", 0);
		PubProvider = PlayerPrefs.GetInt("pubprovider", 0);
		DistanceKM = PlayerPrefs.GetFloat("distancekm", 0f);
		MaxSpeed = PlayerPrefs.GetFloat("maxspeed", 0f);

		// At 1280 by 720 these are 1.333 and 1.125.
		WidthRatio = Screen.width / RefWidth;
		HeightRatio = Screen.height / RefHeight;
		// A DPI of 0 means unknown, and 160 is used instead.
		screenDPI = Screen.dpi > 0f ? Screen.dpi : 160f;
		float inches = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / screenDPI;
		// Diagonal pixels over DPI: 1468 pixels at 96 DPI is 15.3 inches, a tablet; from 4 up to
		// 6.5 inches no size flag is set.
		Tablette = inches >= 9f;
		MiniTablette = inches >= 6.5f && inches < 9f;
		Mini = inches < 4f;

		// AllMissions must be filled before the loop below reads it.
		InitMissions.setAllMissions();
		STARS = 0;
		// STARS is the sum of the stars stored under mission_ plus each Id, 0 for a mission never
		// played.
		foreach (OneMission m in AllMissions)
			STARS += PlayerPrefs.GetInt("mission_" + m.Id, 0);
	}
}
