using System;
using UnityEngine;

public class GuiButtonRect : MonoBehaviour
{
	public enum BUTTON_STATE
	{
		BUTTON_IDLE,
		BUTTON_PRESSED,
		BUTTON_FADE
	}

	public BUTTON_STATE status;

	public Rect myRect;

	public Rect touchZone;

	private int fingerId = -1;

	public void StartMe()
	{
		this.touchZone = this.myRect;
	}

	public void UpdateMe(Touch touch)
	{
		if (this.fingerId == -1 && touch.phase == TouchPhase.Began && base.gameObject.activeInHierarchy && this.touchZone.Contains(touch.position))
		{
			this.fingerId = touch.fingerId;
			this.status = BUTTON_STATE.BUTTON_PRESSED;
		}
		else if (touch.fingerId == this.fingerId && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
		{
			this.fingerId = -1;
			this.status = BUTTON_STATE.BUTTON_FADE;
		}
		else if (touch.fingerId == this.fingerId)
		{
			this.status = BUTTON_STATE.BUTTON_IDLE;
		}
	}

	public void ResetButton()
	{
		this.status = BUTTON_STATE.BUTTON_IDLE;
	}
}
