// Stand-in for Unity's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		private bool enabledValue = true;

		internal bool awoken;

		internal bool started;

		public bool enabled
		{
			get { return this.enabledValue; }
			set
			{
				if (value == this.enabledValue)
				{
					return;
				}
				this.enabledValue = value;
				if (this is MonoBehaviour && Player.Running && !this.gameObject.isPrefab && this.gameObject.activeInHierarchy && this.awoken)
				{
					Player.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal void ResetLifecycle()
		{
			this.awoken = false;
			this.started = false;
		}
	}
}
