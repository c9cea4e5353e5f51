// Stand-in for Unity's ParticleSystem: emission settings, no particles.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float emissionRate = 10f;
	}
}
