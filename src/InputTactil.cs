/*
 * Drives PlayerMoveCopter2 from the on-screen touch controls and, in pad mode 2, from the gyro.
 * Each frame every touch goes to the pads and the second button, and to the map button unless that
 * touch closes the map. The code then reads each control's status and position. The left pad sets
 * altitude and, depending on pad mode, turn or strafe. The right pad sets forward and the other of
 * turn or strafe, except in mode 2, where InputGyro supplies turn and forward. StartMe must run
 * first, because it finds the controls and starts the gyro.
 */
using UnityEngine;

public class InputTactil : MonoBehaviour
{
	private float demiTourOldY;

	private float demiTourOldX;

	private float previousX;

	private float previousY;

	private GuiPadXY padLeftPad;

	private GuiPadXY padRightPad;

	private GuiButton buttonAction;

	private GuiButtonRect buttonMap;

	private GuiPad padCenterPad;

	private GuiButton buttonBreak;

	private PlayerMoveCopter2 playerMove;

	private InputGyro inGyro;

	private bool MapActive;

	private float TOUCH_SCALE_FACTOR = 0.2f;

	public void StartMe()
	{
		this.playerMove = base.GetComponent<PlayerMoveCopter2>();
		this.padCenterPad = (GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));
		this.buttonBreak = (GuiButton)GameObject.Find("SecondButton").GetComponent(typeof(GuiButton));
		this.padLeftPad = (GuiPadXY)GameObject.Find("LeftPad").GetComponent(typeof(GuiPadXY));
		this.padRightPad = (GuiPadXY)GameObject.Find("RightPad").GetComponent(typeof(GuiPadXY));
		this.inGyro = (InputGyro)base.gameObject.GetComponent(typeof(InputGyro));
		this.inGyro.StartMe();
		this.buttonMap = (GuiButtonRect)GameObject.Find("MapButton").GetComponent(typeof(GuiButtonRect));
	}

	public void UpdateMe()
	{
		int touchCount = Input.touchCount;
		if (touchCount > 0)
		{
			for (int i = 0; i < touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				// While the map is open, a touch that begins closes it and is not passed to the
				// map button. It still reaches the pads and the second button.
				if (this.MapActive && touch.phase == TouchPhase.Began)
				{
					this.playerMove.ShowMap(false);
					this.MapActive = false;
				}
				else
				{
					this.buttonMap.UpdateMe(touch);
				}
				this.padLeftPad.UpdateMe(touch);
				this.padRightPad.UpdateMe(touch);
				this.buttonBreak.UpdateMe(touch);
				this.padCenterPad.UpdateMe(touch);
			}
		}
		if (Config.PadMode == 2)
		{
			this.inGyro.UpdateMe();
		}
		if (this.padLeftPad.status != GuiPadXY.PAD_STATE.PAD_IDLE)
		{
			// A fading pad is reset before its position is read in the same frame.
			if (this.padLeftPad.status == GuiPadXY.PAD_STATE.PAD_FADE)
			{
				this.padLeftPad.ResetPad();
			}
			this.playerMove.Altitude(this.padLeftPad.position.y);
			// In mode 1 the left pad's x steers. In any other mode it strafes, and turning is left
			// to the right pad or the gyro.
			if (Config.PadMode == 1)
			{
				this.playerMove.Turn(this.padLeftPad.position.x);
			}
			else
			{
				this.playerMove.Strafe(this.padLeftPad.position.x);
			}
		}
		if (Config.PadMode == 2)
		{
			this.playerMove.Turn(this.inGyro.pitch);
			this.playerMove.Forward(this.inGyro.roll);
		}
		else if (this.padRightPad.status != GuiPadXY.PAD_STATE.PAD_IDLE)
		{
			if (this.padRightPad.status == GuiPadXY.PAD_STATE.PAD_FADE)
			{
				this.padRightPad.ResetPad();
			}
			this.playerMove.Forward(this.padRightPad.position.y);
			if (Config.PadMode == 1)
			{
				this.playerMove.Strafe(this.padRightPad.position.x);
			}
			else
			{
				this.playerMove.Turn(this.padRightPad.position.x);
			}
		}
		if (this.buttonBreak.status != GuiButton.BUTTON_STATE.BUTTON_IDLE)
		{
			// SecondBT runs on every frame the button reports pressed; a fade status only resets
			// the button.
			if (this.buttonBreak.status == GuiButton.BUTTON_STATE.BUTTON_PRESSED)
			{
				this.playerMove.SecondBT();
			}
			else if (this.buttonBreak.status == GuiButton.BUTTON_STATE.BUTTON_FADE)
			{
				this.buttonBreak.ResetButton();
			}
		}
		if (this.buttonMap.status != GuiButtonRect.BUTTON_STATE.BUTTON_IDLE)
		{
			if (this.buttonMap.status == GuiButtonRect.BUTTON_STATE.BUTTON_PRESSED)
			{
				this.playerMove.ShowMap(true);
				this.MapActive = true;
			}
			else if (this.buttonMap.status == GuiButtonRect.BUTTON_STATE.BUTTON_FADE)
			{
				this.buttonMap.ResetButton();
			}
		}
		if (this.padCenterPad.status == GuiPad.PAD_STATE.PAD_PRESSED)
		{
			// A new press seeds the previous position, so the first drag frame measures movement
			// from the press point.
			this.demiTourOldX = this.padCenterPad.position.x;
			this.demiTourOldY = this.padCenterPad.position.y;
			this.previousX = this.demiTourOldX;
			this.previousY = this.demiTourOldY;
			this.playerMove.ResetView(false);
		}
		else if (this.padCenterPad.status == GuiPad.PAD_STATE.PAD_FADE)
		{
			this.playerMove.ResetView(true);
			this.padCenterPad.ResetPad();
		}
		else if (this.padCenterPad.status == GuiPad.PAD_STATE.PAD_DRAG)
		{
			float deltaX = this.padCenterPad.position.x - this.previousX;
			float deltaY = this.padCenterPad.position.y - this.previousY;
			// A previous y of exactly 0 skips rotation for that frame. Deltas are scaled by 0.2,
			// so a 50-unit sideways drag gives a second argument of 10.
			if (this.previousY != 0f)
			{
				this.playerMove.RotateView(-deltaY * this.TOUCH_SCALE_FACTOR, deltaX * this.TOUCH_SCALE_FACTOR);
			}
			this.previousX = this.padCenterPad.position.x;
			this.previousY = this.padCenterPad.position.y;
		}
	}

	/// <summary>
	/// Sends altitude input 1. At step 5 this only moves Config.Step to 1; at step 1 it applies
	/// full upward thrust.
	/// </summary>
	public void onMenu()
	{
		this.playerMove.Altitude(1f);
	}
}
