using UnityEngine;

/// <summary>
/// Response curves for the forward, turn, strafe, thrust and gyro input, read by PlayerMoveCopter2.
/// </summary>
public class ControlSettings : MonoBehaviour
{
	public AnimationCurve FORWARD_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve TURN_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve STRAFE_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve THRUST_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve GYRO_CURVE = AnimationCurve.Linear(0f, 0f, 1f, 1f);
}
