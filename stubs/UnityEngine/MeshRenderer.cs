// Stand-in for Unity's MeshRenderer.
namespace UnityEngine
{
	public class MeshRenderer : Renderer {}
}
