// Stand-in for Unity's QualitySettings and AnisotropicFiltering.
namespace UnityEngine
{
	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public static class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering = AnisotropicFiltering.Enable;
	}
}
