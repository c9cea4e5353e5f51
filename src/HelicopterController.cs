/*
 * Flies the player's rigidbody each physics step: a ray cast down from one unit above passes its
 * hit to Ombre, snaps the body onto ground within 0.05, and gravity is cancelled while the rotor
 * works or the body rests. The four SetForce values become an acceleration toward a wanted
 * velocity and a yaw turn. During play (Config.Step 1) it also sums distance, keeps top speed,
 * burns free-flight fuel, and reports a crash or an empty tank to ManageMission.
 */
using UnityEngine;

/// <summary>
/// Player helicopter flight: rotor, hover and input forces, landing, fuel and refuel, crash on hard
/// hits, and the saved distance and top speed.
/// </summary>
public class HelicopterController : MonoBehaviour
{
	public float FORWARD_MAXSPEED = 30f;

	public float CRASH_SPEED = 10f;

	public float FUEL_TIME = 180f;

	public float rotatePaleIdle = 1500f;

	public float SpeedPale;

	public float GroundDistance;

	public bool IsOnGround;

	public bool CanCrash = true;

	public bool ForceStopEngine;

	private float STRAFE_MAXSPEED;

	private float UP_MAXSPEED;

	private float TURN_SPEED = 90f;

	private float ACCELERATION = 1.5f;

	private float forceAltitude;

	private float forceForward;

	private float forceStrafe;

	private float forceRight;

	private bool crashed;

	private float fuel;

	private bool refuelAsked;

	private Transform thisTransform;

	private Rigidbody body;

	private Ombre myOmbre;

	private ManageMission manageMission;

	private SparksEffect[] sparks;

	private void Awake()
	{
		this.thisTransform = base.transform;
		this.body = base.rigidbody;
		this.myOmbre = base.GetComponent<Ombre>();
		this.sparks = base.GetComponentsInChildren<SparksEffect>();
		this.ChangeAllMaxspeed();
		this.setCan();
	}

	private void Start()
	{
		this.manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
	}

	/// <summary>
	/// With the default 30 this gives strafe 15 and climb 12; call it again after changing
	/// FORWARD_MAXSPEED, or the old limits stay.
	/// </summary>
	public void ChangeAllMaxspeed()
	{
		this.STRAFE_MAXSPEED = this.FORWARD_MAXSPEED * 0.5f;
		this.UP_MAXSPEED = this.FORWARD_MAXSPEED * 0.4f;
	}

	public void SetForceAltitude(float force)
	{
		this.forceAltitude = force;
	}

	public void SetForceForward(float force)
	{
		this.forceForward = force;
	}

	public void SetForceStrafe(float force)
	{
		this.forceStrafe = force;
	}

	public void SetForceRight(float force)
	{
		this.forceRight = force;
	}

	public void SetForceReset()
	{
		this.forceAltitude = 0f;
		this.forceForward = 0f;
		this.forceStrafe = 0f;
		this.forceRight = 0f;
	}

	public void setCan()
	{
		this.fuel = this.FUEL_TIME;
		this.refuelAsked = false;
	}

	public void StartAir()
	{
		this.SpeedPale = this.rotatePaleIdle;
		this.IsOnGround = false;
	}

	public void StopSounds()
	{
		base.audio.Stop();
	}

	public void RepairRespawnHeli()
	{
		this.crashed = false;
		this.ForceStopEngine = false;
		this.SetForceReset();
		this.body.velocity = Vector3.zero;
		this.body.angularVelocity = Vector3.zero;
		foreach (SparksEffect s in this.sparks)
		{
			s.DesactiveSparks();
		}
	}

	private void Update()
	{
		// The rotor eases toward its target by 1.5 times the frame time each frame, so a crash or
		// engine stop slows it gradually rather than at once.
		this.SpeedPale = Mathf.Lerp(this.SpeedPale, (this.crashed || this.ForceStopEngine) ? 0f : this.rotatePaleIdle, Time.deltaTime * 1.5f);
		if (Config.Step == 1 && !this.crashed && !base.audio.isPlaying)
		{
			base.audio.Play();
		}
	}

	private void FixedUpdate()
	{
		RaycastHit hit;
		// Starting one unit up keeps the ray from beginning under ground the body rests on, and
		// the unit is subtracted back; the mask covers layers 0 and 4. With no hit the distance
		// reads 0.
		bool found = Physics.Raycast(this.thisTransform.position + Vector3.up, Vector3.down, out hit, 1000f, 1 | 1 << 4);
		this.GroundDistance = found ? hit.distance - 1f : 0f;
		if (!found)
		{
			this.myOmbre.RaycastNone(hit);
		}
		else if (hit.collider.gameObject.layer == 4)
		{
			this.myOmbre.RaycastWatter(hit);
		}
		else
		{
			this.myOmbre.RaycastMap(hit);
		}
		if (this.body.isKinematic)
		{
			return;
		}
		// The rotor works above half its idle speed, 750 with the default 1500; below that nothing
		// holds the body up in the air.
		bool rotorTurns = !this.crashed && this.SpeedPale > this.rotatePaleIdle * 0.5f;
		if (found && this.GroundDistance < 0.05f)
		{
			this.thisTransform.position = hit.point;
			Vector3 v = this.body.velocity;
			// A working rotor only loses downward speed, so it can lift off again; a stopped rotor
			// is held still.
			this.body.velocity = rotorTurns ? new Vector3(v.x, Mathf.Max(v.y, 0f), v.z) : Vector3.zero;
			this.GroundDistance = 0f;
			if (!this.IsOnGround)
			{
				this.IsOnGround = true;
				this.SaveFlight();
			}
		}
		else
		{
			this.IsOnGround = false;
		}
		if (rotorTurns || this.IsOnGround)
		{
			this.body.AddForce(-Physics.gravity, ForceMode.Acceleration);
		}
		if (rotorTurns)
		{
			Vector3 forward = this.thisTransform.forward;
			forward.y = 0f;
			forward.Normalize();
			Vector3 right = new Vector3(forward.z, 0f, -forward.x);
			// On the ground a negative altitude force is dropped. Example: forceForward 1 wants 30
			// units per second ahead, so from rest the acceleration is 30 × 1.5 = 45.
			Vector3 wanted = forward * (this.forceForward * this.FORWARD_MAXSPEED) + right * (this.forceStrafe * this.STRAFE_MAXSPEED) + Vector3.up * ((this.IsOnGround ? Mathf.Max(this.forceAltitude, 0f) : this.forceAltitude) * this.UP_MAXSPEED);
			this.body.AddForce((wanted - this.body.velocity) * this.ACCELERATION, ForceMode.Acceleration);
			this.thisTransform.Rotate(0f, this.forceRight * this.TURN_SPEED * Time.deltaTime, 0f, Space.World);
		}
		if (Config.Step != 1)
		{
			return;
		}
		float speed = this.body.velocity.magnitude;
		Config.DistanceKM += speed * Time.deltaTime / 1000f;
		if (speed > Config.MaxSpeed)
		{
			Config.MaxSpeed = speed;
		}
		// Fuel burns only outside missions and while airborne, and only one refuel request goes
		// out until setCan refills it.
		if (Config.MissionStep == 0 && !this.IsOnGround)
		{
			this.fuel -= Time.deltaTime;
			if (this.fuel <= 0f && !this.refuelAsked)
			{
				this.refuelAsked = true;
				this.manageMission.LoadingRefuel();
			}
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		// Above CRASH_SPEED (10 by default) the crash is recorded once, until RepairRespawnHeli
		// clears it.
		if (this.CanCrash && !this.crashed && Config.Step == 1 && collision.relativeVelocity.magnitude > this.CRASH_SPEED)
		{
			this.crashed = true;
			foreach (SparksEffect s in this.sparks)
			{
				s.ActiveSparks();
			}
			this.manageMission.LostMission();
		}
	}

	private void OnApplicationPause(bool isPause)
	{
		if (isPause)
		{
			this.SaveFlight();
		}
	}

	private void SaveFlight()
	{
		PlayerPrefs.SetFloat("distancekm", Config.DistanceKM);
		PlayerPrefs.SetFloat("maxspeed", Config.MaxSpeed);
		PlayerPrefs.Save();
	}
}
