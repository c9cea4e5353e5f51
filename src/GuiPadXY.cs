using UnityEngine;

/// <summary>
/// Virtual stick: the finger's offset from the pad's center, scaled to -1..1 on each axis.
/// </summary>
public class GuiPadXY : GuiPad
{
	private float halfSize;

	public void StartMe(float size)
	{
		base.StartMe();
		this.halfSize = size * 0.5f;
	}

	protected override void Follow(Vector2 at)
	{
		this.position.x = Mathf.Clamp((at.x - this.touchZone.center.x) / this.halfSize, -1f, 1f);
		this.position.y = Mathf.Clamp((at.y - this.touchZone.center.y) / this.halfSize, -1f, 1f);
	}

	public override void ResetPad()
	{
		base.ResetPad();
		this.position = Vector2.zero;
	}
}
