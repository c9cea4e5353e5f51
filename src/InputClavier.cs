/*
 * Reads desktop axes, the mouse and the brake button each frame and passes them to
 * PlayerMoveCopter2. A mouse click toggles the full map: a click inside the map button's zone
 * opens it, and the next click anywhere closes it. Holding the left button down inside the center
 * pad drags the camera view until the button is released. StartMe must run before UpdateMe,
 * because it looks up the pad, the map button and the mover.
 */
using System;
using UnityEngine;

public class InputClavier : MonoBehaviour
{
	private float previousX;

	private float previousY;

	private float demiTourOldY;

	private float demiTourOldX;

	private bool leftClick;

	private GuiPad padCenterPad;

	private GuiButton buttonCamera;

	private GuiButtonRect buttonMap;

	private bool goingMap;

	private PlayerMoveCopter2 playerMove;

	private float TOUCH_SCALE_FACTOR = 0.2f;

	public void StartMe()
	{
		this.padCenterPad = (GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));
		this.buttonMap = (GuiButtonRect)GameObject.Find("MapButton").GetComponent(typeof(GuiButtonRect));
		this.playerMove = base.GetComponent<PlayerMoveCopter2>();
	}

	public void OnMenu()
	{
		this.playerMove.Altitude(1f);
	}

	public void UpdateMe()
	{
		this.playerMove.Forward(Input.GetAxis("Vertical"));
		this.playerMove.Turn(Input.GetAxis("Horizontal"));
		this.playerMove.Strafe(Input.GetAxis("Horizontal2"));
		this.playerMove.Altitude(Input.GetAxis("Vertical2"));
		// While the map is open, the next click only closes it; that click is not also tested
		// against the map button or the center pad.
		if (Input.GetMouseButtonDown(0) && this.goingMap)
		{
			this.playerMove.ShowMap(false);
			this.goingMap = false;
		}
		else if (Input.GetMouseButtonDown(0) && this.buttonMap.touchZone.Contains(Input.mousePosition))
		{
			this.playerMove.ShowMap(true);
			this.goingMap = true;
		}
		else
		{
			if (Input.GetMouseButtonDown(0) && this.padCenterPad.touchZone.Contains(Input.mousePosition))
			{
				this.demiTourOldX = Input.mousePosition.x;
				this.demiTourOldY = Input.mousePosition.y;
				this.previousX = this.demiTourOldX;
				this.previousY = this.demiTourOldY;
				this.leftClick = true;
				this.playerMove.ResetView(false);
			}
			else if (Input.GetMouseButtonUp(0))
			{
				this.leftClick = false;
				this.playerMove.ResetView(true);
			}
			if (this.leftClick)
			{
				float deltaX = Input.mousePosition.x - this.previousX;
				float deltaY = Input.mousePosition.y - this.previousY;
				// Rotation is skipped for any frame where previousY is 0. Example: a 10-pixel
				// upward drag gives RotateView(-2, 0) with the 0.2 scale.
				if (this.previousY != 0f)
				{
					this.playerMove.RotateView(-deltaY * this.TOUCH_SCALE_FACTOR, deltaX * this.TOUCH_SCALE_FACTOR);
				}
				this.previousX = Input.mousePosition.x;
				this.previousY = Input.mousePosition.y;
			}
		}
		if (Input.GetButtonDown("Brake"))
		{
			this.playerMove.SecondBT();
		}
	}
}
