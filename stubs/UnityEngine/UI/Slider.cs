// Stand-in for Unity's UI Slider.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		float current;

		/// <summary>
		/// Changing these bounds leaves value as it is; Unity re-clamps it.
		/// </summary>
		public float minValue;
		public float maxValue = 1f;

		public float value
		{
			get => current;
			set => current = Mathf.Clamp(value, minValue, maxValue);
		}
	}
}
