// Stand-in for Unity's legacy ParticleEmitter: emission settings, no particles.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 50f;
		public float maxEmission = 50f;
	}
}
