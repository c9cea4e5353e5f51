// Stand-in for Unity's Terrain.
namespace UnityEngine
{
	/// <summary>
	/// Setting these only stores numbers here; in Unity they change how the terrain draws.
	/// </summary>
	public class Terrain : Behaviour
	{
		public float heightmapPixelError = 5f;
		public float basemapDistance = 1000f;
		public float treeDistance = 5000f;
		public float treeBillboardDistance = 50f;
		public float treeCrossFadeLength = 5f;
		public float detailObjectDensity = 1f;
		public float detailObjectDistance = 80f;
	}
}
