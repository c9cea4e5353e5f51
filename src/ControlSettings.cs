using System;
using UnityEngine;

public class ControlSettings : MonoBehaviour
{
	public AnimationCurve FORWARD_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve TURN_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve STRAFE_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve THRUST_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve GYRO_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
}
