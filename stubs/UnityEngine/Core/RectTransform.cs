// Stand-in for Unity's RectTransform: a UI element's transform.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
	}
}
