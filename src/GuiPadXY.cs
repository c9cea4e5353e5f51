using System;
using UnityEngine;

public class GuiPadXY : MonoBehaviour
{
	public enum PAD_STATE
	{
		PAD_IDLE,
		PAD_PRESSED,
		PAD_DRAG,
		PAD_FADE
	}

	public PAD_STATE status;

	public Vector2 position;

	public Rect touchZone;

	private float halfSize;

	private int fingerId = -1;

	public void StartMe(float size)
	{
		this.touchZone = base.GetComponent<GUITexture>().pixelInset;
		this.halfSize = size * 0.5f;
	}

	public void UpdateMe(Touch touch)
	{
		if (this.fingerId == -1 && touch.phase == TouchPhase.Began && base.gameObject.activeInHierarchy && this.touchZone.Contains(touch.position))
		{
			this.fingerId = touch.fingerId;
			this.status = PAD_STATE.PAD_PRESSED;
		}
		else if (touch.fingerId != this.fingerId)
		{
			return;
		}
		else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			this.fingerId = -1;
			this.status = PAD_STATE.PAD_FADE;
			return;
		}
		else
		{
			this.status = PAD_STATE.PAD_DRAG;
		}
		this.position.x = Mathf.Clamp((touch.position.x - this.touchZone.center.x) / this.halfSize, -1f, 1f);
		this.position.y = Mathf.Clamp((touch.position.y - this.touchZone.center.y) / this.halfSize, -1f, 1f);
	}

	public void ResetPad()
	{
		this.status = PAD_STATE.PAD_IDLE;
		this.position = Vector2.zero;
	}
}
