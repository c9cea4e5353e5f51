// Stand-in for Unity's Renderer.
namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, whose isVisible asks whether any camera renders it, this stub ignores cameras.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();

		public Material material
		{
			get
			{
				if (sharedMaterial != null && sharedMaterial.instancedBy != this)
					sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)", instancedBy = this };
				return sharedMaterial;
			}
			set => sharedMaterial = value;
		}

		public bool isVisible => enabled && gameObject.activeInHierarchy;
	}
}
