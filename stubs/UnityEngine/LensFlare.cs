// Stand-in for Unity's LensFlare.
namespace UnityEngine
{
	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
	}
}
