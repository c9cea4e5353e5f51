// Stand-in for Unity's Application: scene loads through the host's loop; the host sets the platform and paths.
namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath = System.IO.Directory.GetCurrentDirectory();

		public static bool isMobilePlatform;

		public static string loadedLevelName
		{
			get { return Player.SceneName; }
		}

		public static void LoadLevel(string name)
		{
			Player.RequestLoad(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Player.LoadAsync(name);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Player.Quit();
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}
}
