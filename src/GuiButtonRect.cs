using System;
using UnityEngine;

public class GuiButtonRect : GuiButton
{
	public Rect myRect;

	public override void StartMe()
	{
		this.touchZone = this.myRect;
	}
}
