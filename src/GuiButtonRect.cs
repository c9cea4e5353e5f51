using UnityEngine;

/// <summary>
/// Touch button whose zone is myRect rather than a GUITexture's inset.
/// </summary>
public class GuiButtonRect : GuiButton
{
	public Rect myRect;

	public override void StartMe()
	{
		this.touchZone = this.myRect;
	}
}
