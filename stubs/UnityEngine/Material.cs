// Stand-in for Unity's Material.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		internal Renderer instancedBy;

		public Material() {}

		/// <summary>
		/// Unity copies every property and the shader; this copies only the name, color and texture
		/// offset.
		/// </summary>
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
		}
	}
}
