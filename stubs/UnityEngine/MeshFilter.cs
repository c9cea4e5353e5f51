// Stand-in for Unity's MeshFilter.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		public Mesh mesh
		{
			// Unity returns a copy; this returns sharedMesh itself.
			get => sharedMesh != null ? sharedMesh : (sharedMesh = new Mesh());
			set => sharedMesh = value;
		}
	}
}
