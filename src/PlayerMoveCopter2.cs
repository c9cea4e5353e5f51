/*
 * Maps normalized control inputs onto HelicopterController forces and CameraMove view changes, and
 * also routes the second button and the map toggle. Awake copies five response curves from the
 * ControlSettings on the Main Camera, so those objects must exist before it runs. Each force
 * method evaluates a curve on the input's magnitude and then restores the sign, so the curves only
 * need to cover 0 to 1. Movement is applied only at Config.Step 1, while view and map calls also
 * accept step 5.
 */
using System;
using UnityEngine;

public class PlayerMoveCopter2 : MonoBehaviour
{
	private HelicopterController copterPhysique;

	private CameraMove myCameraMove;

	public RescueHeli myRescueHeli;

	public CanadairMain myCanadairMain;

	public WreckMain myWreckMain;

	public DockerBoat myDockerBoat;

	public DemolitionHeli myDemolitionMain;

	public NoEscapeRocket myEscapeRocket;

	public NoEscapeMagnet myEscapeMagnet;

	private MapGui myMap;

	private AnimationCurve FORWARD_CURVE;

	private AnimationCurve TURN_CURVE;

	private AnimationCurve STRAFE_CURVE;

	private AnimationCurve THRUST_CURVE;

	private AnimationCurve GYRO_CURVE;

	private float forceAltitude;

	private float tmpForce;

	private void Awake()
	{
		this.copterPhysique = (HelicopterController)base.gameObject.GetComponent(typeof(HelicopterController));
		this.myCameraMove = (CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		this.myMap = GameObject.Find("MapButton").GetComponent<MapGui>();
		ControlSettings controlSettings = (ControlSettings)GameObject.Find("Main Camera").GetComponent(typeof(ControlSettings));
		this.FORWARD_CURVE = controlSettings.FORWARD_CURVE;
		this.GYRO_CURVE = controlSettings.GYRO_CURVE;
		this.TURN_CURVE = controlSettings.TURN_CURVE;
		this.STRAFE_CURVE = controlSettings.STRAFE_CURVE;
		this.THRUST_CURVE = controlSettings.THRUST_CURVE;
	}

	public void Altitude(float force)
	{
		// Outside step 1 the input is dropped. At step 5 the first nonzero value switches the step
		// to 1 but is still not applied, so the force takes effect on the next call.
		if (Config.Step != 1)
		{
			if (Config.Step == 5 && force != 0f)
			{
				Config.Step = 1;
			}
			return;
		}
		// The raw value is kept for Strafe. Example: a force of -0.5 becomes the negative of the
		// thrust curve's value at 0.5.
		this.forceAltitude = force;
		this.tmpForce = this.THRUST_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
		this.copterPhysique.SetForceAltitude(this.tmpForce);
	}

	public void Strafe(float force)
	{
		if (Config.Step != 1)
		{
			if (Config.Step == 5 && force != 0f)
			{
				Config.Step = 1;
			}
			return;
		}
		// Strafing is cancelled while the last stored altitude input exceeds 0.5 in either
		// direction. Whether that value is from this frame depends on the caller sending Altitude
		// before Strafe.
		if (Mathf.Abs(this.forceAltitude) > 0.5f)
		{
			force = 0f;
		}
		this.tmpForce = this.STRAFE_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
		this.copterPhysique.SetForceStrafe(this.tmpForce);
	}

	public void Forward(float force)
	{
		if (Config.Step != 1)
		{
			if (Config.Step == 5 && force != 0f)
			{
				Config.Step = 1;
			}
			return;
		}
		// Pad mode 2 shapes both forward and turn through the gyro curve instead of their own
		// curves.
		if (Config.PadMode == 2)
		{
			this.tmpForce = this.GYRO_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
		}
		else
		{
			this.tmpForce = this.FORWARD_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
		}
		this.copterPhysique.SetForceForward(this.tmpForce);
	}

	public void Turn(float force)
	{
		if (Config.Step != 1)
		{
			if (Config.Step == 5 && force != 0f)
			{
				Config.Step = 1;
			}
			return;
		}
		if (Config.PadMode == 2)
		{
			this.tmpForce = this.GYRO_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
		}
		else
		{
			this.tmpForce = this.TURN_CURVE.Evaluate(Mathf.Abs(force)) * Mathf.Sign(force);
		}
		this.copterPhysique.SetForceRight(this.tmpForce);
	}

	public void ResetView(bool b)
	{
		if (Config.Step != 1 && Config.Step != 5)
		{
			return;
		}
		this.myCameraMove.setResetView(b);
	}

	public void RotateView(float x, float y)
	{
		if (Config.Step != 1 && Config.Step != 5)
		{
			return;
		}
		this.myCameraMove.setRotate(new Vector3(x, y, 0f));
	}

	public void Reset()
	{
		this.copterPhysique.SetForceReset();
	}

	public void Repair()
	{
		this.copterPhysique.RepairRespawnHeli();
	}

	public void SecondBT()
	{
		// Dispatches by mission type code to the assigned handler. No mission, an unlisted type or
		// an unset handler does nothing.
		if (Config.currentMISSION == null)
		{
			return;
		}
		if (Config.currentMISSION.Type == 34)
		{
			if (this.myRescueHeli != null)
			{
				this.myRescueHeli.SecondBT();
			}
		}
		else if (Config.currentMISSION.Type == 35)
		{
			if (this.myCanadairMain != null)
			{
				this.myCanadairMain.SecondBT();
			}
		}
		else if (Config.currentMISSION.Type == 37)
		{
			if (this.myWreckMain != null)
			{
				this.myWreckMain.SecondBT();
			}
		}
		else if (Config.currentMISSION.Type == 39)
		{
			if (this.myDockerBoat != null)
			{
				this.myDockerBoat.SecondBT();
			}
		}
		else if (Config.currentMISSION.Type == 30)
		{
			if (this.myDemolitionMain != null)
			{
				this.myDemolitionMain.SecondBT();
			}
		}
		else if (Config.currentMISSION.Type == 40)
		{
			if (this.myEscapeRocket != null)
			{
				this.myEscapeRocket.SecondBT();
			}
		}
		else if (Config.currentMISSION.Type == 41 && this.myEscapeMagnet != null)
		{
			this.myEscapeMagnet.SecondBT();
		}
	}

	public void ShowMap(bool b)
	{
		// Outside steps 1 and 5 the map is hidden, even when b asks to show it.
		if (Config.Step != 1 && Config.Step != 5)
		{
			this.myMap.wholemapHide();
			return;
		}
		if (b)
		{
			this.myMap.wholemapShow();
		}
		else
		{
			this.myMap.wholemapHide();
		}
	}
}
