// Stand-in for Unity's Screen. SetSize is the host's, not Unity's.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static float dpi { get; private set; } = 96f;

		public static void SetSize(int w, int h, float screenDpi)
		{
			width = w;
			height = h;
			dpi = screenDpi;
		}
	}
}
