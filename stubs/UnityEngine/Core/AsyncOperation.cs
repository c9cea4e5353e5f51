// Stand-in for Unity's AsyncOperation: a scene load that advances each frame and holds at 0.9 until activation is allowed.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;

		public bool allowSceneActivation = true;

		public float progress { get; internal set; }

		public bool isDone { get; internal set; }

		internal bool Advance()
		{
			this.progress = Mathf.Min(0.9f, this.progress + 0.3f);
			if (this.progress >= 0.9f && this.allowSceneActivation)
			{
				this.progress = 1f;
				this.isDone = true;
			}
			return this.isDone;
		}
	}
}
