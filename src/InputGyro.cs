/*
 * Turns the accelerometer into pitch and roll between -1 and 1, with roll measured from a captured
 * zero. UpdateMe must be called each frame, and while Config.Step is 5 the zero is captured again
 * on every call.
 */
using UnityEngine;

public class InputGyro : MonoBehaviour
{
	private float defaultRoll;

	public float pitch;

	public float roll;

	private float pitchReal;

	private float rollReal;

	private float maxPitch = 35f;

	private float maxRoll = 26f;

	private bool haveToSetDefaultRoll;

	public void StartMe()
	{
	}

	public void UpdateMe()
	{
		this.getNormalizeGyroValue();
		if (Config.Step == 5)
		{
			this.ResetRoll();
		}
		if (this.haveToSetDefaultRoll)
		{
			this.defaultRoll = this.rollReal;
			this.haveToSetDefaultRoll = false;
		}
		this.roll = this.rollReal - this.defaultRoll;
		if (this.roll > 180f)
		{
			this.roll = -360f + this.roll;
		}
		else if (this.roll < -180f)
		{
			this.roll = 360f + this.roll;
		}
		this.pitch = this.pitchReal;
		this.pitch = Mathf.Clamp(this.pitch, -this.maxPitch, this.maxPitch);
		this.roll = Mathf.Clamp(this.roll, -this.maxRoll, this.maxRoll);
		// Example: a pitchReal of 18 stays 18 after the clamp and becomes about 0.51; a roll of 40
		// clamps to 26 and becomes 1.
		this.pitch /= this.maxPitch;
		this.roll /= this.maxRoll;
	}

	private void getNormalizeGyroValue()
	{
		// Each axis is in g, so ±1 g maps to ±90. When z is positive, roll is folded past 90, so
		// 60 becomes 120 and -60 becomes -120.
		Vector3 tilt = Input.acceleration * 90f;
		this.pitchReal = tilt.x;
		this.rollReal = tilt.y;
		if (this.rollReal > 0f && tilt.z > 0f)
		{
			this.rollReal = 180f - this.rollReal;
		}
		else if (this.rollReal < 0f && tilt.z > 0f)
		{
			this.rollReal = -180f - this.rollReal;
		}
	}

	public void ResetRoll()
	{
		this.haveToSetDefaultRoll = true;
	}
}
