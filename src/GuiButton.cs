using UnityEngine;

/// <summary>
/// Touch button over its GUITexture: pressed by a touch that begins inside it, fades when that touch ends.
/// </summary>
public class GuiButton : MonoBehaviour
{
	public enum BUTTON_STATE
	{
		BUTTON_IDLE,
		BUTTON_PRESSED,
		BUTTON_FADE
	}

	public BUTTON_STATE status;

	public Rect touchZone;

	private int fingerId = -1;

	public virtual void StartMe()
	{
		this.touchZone = base.GetComponent<GUITexture>().pixelInset;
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
