/*
 * Places the camera every LateUpdate behind the object named Player, found once in Awake. Rotation
 * eases toward a pitch of AngleDefault plus a look-around offset and a yaw taken from the player's
 * heading, or facing target2 while setTarget2 is on. The camera then sits Distance behind a pivot
 * raised UpDefault above the player and shifted RightDefault sideways, with its height smoothed on
 * its own. DecrocheAndGo freezes this at a given pose until StopDecroche, which can blend back
 * over 2 seconds.
 */
using UnityEngine;

/// <summary>
/// Chase camera behind the player, with a look-around offset, an optional second target to face,
/// and a detached fixed view.
/// </summary>
public class CameraMove : MonoBehaviour
{
	public float AngleDefault = 20f;

	public float UpDefault = 2f;

	public float RightDefault;

	public float Distance = 12f;

	public float currentHeight;

	public Transform target2;

	private Transform thisTransform;

	private Transform target;

	private Quaternion currentRotation;

	private Vector3 rotateView;

	private bool resetView = true;

	private bool onTarget2;

	private bool decroche;

	private float backTime;

	private void Awake()
	{
		this.thisTransform = base.transform;
		this.target = GameObject.Find("Player").transform;
		this.currentHeight = this.thisTransform.position.y;
		this.currentRotation = this.thisTransform.rotation;
	}

	public CameraMove setMyGame(MyGame game)
	{
		return this;
	}

	public void SetAngle(float angle)
	{
		this.AngleDefault = angle;
	}

	public void setRotate(Vector3 delta)
	{
		this.rotateView += delta;
		// With AngleDefault 20 the offset stays within -20 to 60, so the total pitch stays between
		// 0 and 80 degrees.
		this.rotateView.x = Mathf.Clamp(this.rotateView.x, -this.AngleDefault, 80f - this.AngleDefault);
	}

	public void setResetView(bool b)
	{
		this.resetView = b;
	}

	public void setTarget2(bool b)
	{
		this.onTarget2 = b;
	}

	public void DecrocheAndGo(Vector3 pos, Vector3 lookAt, Vector3 right)
	{
		this.decroche = true;
		this.thisTransform.position = pos;
		this.thisTransform.LookAt(lookAt, Vector3.Cross(lookAt - pos, right));
	}

	public void StopDecroche(bool smooth)
	{
		this.decroche = false;
		this.backTime = smooth ? 2f : 0f;
	}

	private void LateUpdate()
	{
		if (this.decroche)
		{
			return;
		}
		if (this.resetView)
		{
			this.rotateView = Vector3.Lerp(this.rotateView, Vector3.zero, Time.deltaTime * 3f);
		}
		float yaw = this.target.eulerAngles.y + this.rotateView.y;
		if (this.onTarget2 && this.target2)
		{
			Vector3 d = this.target2.position - this.target.position;
			// Atan2 of x over z gives 0 degrees along +z and 90 along +x, matching Unity's yaw.
			yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg;
		}
		this.currentRotation = Quaternion.Lerp(this.currentRotation, Quaternion.Euler(this.AngleDefault + this.rotateView.x, yaw, 0f), Time.deltaTime * 3f);
		Vector3 pivot = this.target.position + Vector3.up * this.UpDefault + this.currentRotation * Vector3.right * this.RightDefault;
		Vector3 wanted = pivot - this.currentRotation * Vector3.forward * this.Distance;
		this.currentHeight = Mathf.Lerp(this.currentHeight, wanted.y, Time.deltaTime * 2f);
		wanted.y = this.currentHeight;
		if (this.backTime > 0f)
		{
			this.backTime -= Time.deltaTime;
			// While backTime runs, the camera closes about 3 times deltaTime of the gap per frame
			// instead of jumping.
			wanted = Vector3.Lerp(this.thisTransform.position, wanted, Time.deltaTime * 3f);
		}
		this.thisTransform.position = wanted;
		this.thisTransform.LookAt(pivot);
	}
}
