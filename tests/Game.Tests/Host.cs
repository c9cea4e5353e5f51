using System.IO;
using UnityEngine;

static class Host
{
	public static void Start(string scene, bool desktop = false)
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid() + ".prefs");
		Player.Reset();
		Scenes.Register(desktop);
		Player.LoadScene(scene);
		Player.Frame();
	}

	public static void Click(string obj, string method)
	{
		GameObject.Find(obj).SendMessage(method);
		Player.Frame();
	}
}
