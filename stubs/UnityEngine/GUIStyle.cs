// Stand-in for Unity's GUIStyle.
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = "";
		public int fontSize;

		public static implicit operator GUIStyle(string str) => GUI.skin.GetStyle(str);
	}
}
