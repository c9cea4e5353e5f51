/*
 * Resets shared state before each scene load, then loads the scene and steps it. Prefs go to a
 * fresh temp file, and Player, the ad counters, the private interstitialLoaded flag, touches 0 to
 * 3, axes, tilt and mouse are cleared. Scenes register for touch or desktop, and one frame runs.
 * Click sends a message to a named object, then runs one frame so its effects can be checked.
 */
using System.IO;
using System.Reflection;
using UnityEngine;

static class Host
{
	public static void Start(string scene, bool desktop = false)
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid() + ".prefs");
		Player.Reset();
		Config.nbMissionMenu = 0;
		Config.nbMissionJouer = 0;
		Config.PubHz = 3;
		typeof(AdmobController).GetField("interstitialLoaded", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		for (int id = 0; id < 4; id++)
		{
			Input.ReleaseTouch(id);
		}
		ReleaseAxes();
		Input.SetAcceleration(Vector3.zero);
		Input.SetMouse(Vector3.zero, null);
		Scenes.Register(desktop);
		Player.LoadScene(scene);
		Player.Frame();
	}

	public static void ReleaseAxes()
	{
		foreach (string axis in new[] { "Horizontal", "Vertical", "Horizontal2", "Vertical2" })
		{
			Input.SetAxis(axis, 0f);
		}
	}

	public static void Click(string obj, string method)
	{
		GameObject.Find(obj).SendMessage(method);
		Player.Frame();
	}
}
