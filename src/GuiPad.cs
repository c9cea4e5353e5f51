/*
 * Tracks one finger over the screen rectangle copied from the GUITexture's pixel inset, which
 * StartMe must set before touches reach UpdateMe. A touch that begins inside claims the pad, and
 * each later touch of that finger passes its point to Follow, which subclasses override to derive
 * other values.
 */
using UnityEngine;

/// <summary>
/// Touch pad over its GUITexture: follows the finger that began inside it until that finger lifts.
/// </summary>
public class GuiPad : MonoBehaviour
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

	private int fingerId = -1;

	public void StartMe()
	{
		this.touchZone = base.GetComponent<GUITexture>().pixelInset;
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
			// On lift the last position is kept; only the status turns to fade, and ResetPad here
			// leaves it too.
			this.fingerId = -1;
			this.status = PAD_STATE.PAD_FADE;
			return;
		}
		else
		{
			this.status = PAD_STATE.PAD_DRAG;
		}
		this.Follow(touch.position);
	}

	protected virtual void Follow(Vector2 at)
	{
		this.position = at;
	}

	public virtual void ResetPad()
	{
		this.status = PAD_STATE.PAD_IDLE;
	}
}
