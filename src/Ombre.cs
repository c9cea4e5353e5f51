/*
 * Places the helicopter's ground shadow, dust and water spray from the latest raycast result.
 * Callers report each hit through RaycastNone, RaycastWatter or RaycastMap, which switch the
 * effects on or off and choose water or land mode. Update then positions the effects every frame,
 * using that stored hit and the rotor speed read from HelicopterController. A hit farther than 20
 * units falls back to RaycastNone, which hides the shadow and stops both emitters.
 */
using UnityEngine;

public class Ombre : MonoBehaviour
{
	private Transform thisTransform;

	private Material material;

	private RaycastHit hit;

	private Transform ombreParent;

	private Transform ombreRotate;

	private Transform watterEffect;

	private ParticleSystem myDust;

	private bool isWatter;

	private HelicopterController myHeli;

	private Vector3 newPosition;

	private Color newColor;

	private void Start()
	{
		this.newPosition = Vector3.zero;
		this.myHeli = base.GetComponent<HelicopterController>();
		this.ombreParent = GameObject.Find("OmbreParent").transform;
		this.ombreRotate = this.ombreParent.FindChild("OmbreRotate").transform;
		this.myDust = this.ombreParent.FindChild("DustHeli").GetComponent<ParticleSystem>();
		this.watterEffect = GameObject.Find("WatterPlane").transform;
		this.thisTransform = base.transform;
		this.material = this.ombreRotate.renderer.material;
		this.newColor = this.material.color;
	}

	private bool isHorizontale(Vector3 normal)
	{
		return normal.y > 0.5f && Mathf.Abs(normal.x) < 0.5f && Mathf.Abs(normal.z) < 0.5f;
	}

	public void RaycastNone(RaycastHit h)
	{
		this.hit = h;
		this.ombreParent.gameObject.SetActive(false);
		this.watterEffect.particleEmitter.emit = false;
		this.myDust.enableEmission = false;
	}

	public void RaycastWatter(RaycastHit h)
	{
		this.hit = h;
		if (h.distance > 20f)
		{
			this.RaycastNone(h);
			return;
		}
		this.isWatter = true;
		// Over water the shadow shows only when the hit is farther than 1 unit.
		if (this.hit.distance > 1f)
		{
			this.ombreParent.gameObject.SetActive(true);
		}
		else
		{
			this.ombreParent.gameObject.SetActive(false);
		}
		this.watterEffect.particleEmitter.emit = true;
		this.myDust.enableEmission = false;
	}

	public void RaycastMap(RaycastHit h)
	{
		this.hit = h;
		if (h.distance > 20f)
		{
			this.RaycastNone(h);
			return;
		}
		this.isWatter = false;
		this.ombreParent.gameObject.SetActive(true);
		this.watterEffect.particleEmitter.emit = false;
		if (this.hit.distance < 20f)
		{
			this.myDust.enableEmission = true;
		}
		else
		{
			this.myDust.enableEmission = false;
		}
	}

	private void Update()
	{
		if (!this.isWatter)
		{
			this.newPosition = this.thisTransform.position + Vector3.up;
			// The shadow sits straight below a point one unit above the helicopter, lowered by the
			// hit distance.
			this.newPosition.y -= this.hit.distance;
			this.ombreParent.position = this.newPosition;
			this.ombreParent.transform.up = Utils.SmoothVector(this.ombreParent.transform.up, this.hit.normal, 6f);
			this.ombreRotate.Rotate(0f, this.myHeli.SpeedPale * Time.deltaTime, 0f, Space.World);
			// Alpha fades with height: a distance of 0 gives 0.9, 10 gives 0.6 and 20 gives 0.3.
			this.newColor.a = Mathf.Lerp(0.9f, 0.3f, this.hit.distance / 20f);
			this.material.color = this.newColor;
			// Lerp clamps its factor. At the idle rotor speed the factor is 1.3, capped to 1,
			// which gives 25 particles; at half that speed the factor is 0.65, which gives about
			// 16.
			this.myDust.emissionRate = Mathf.Lerp(0f, 25f, this.myHeli.SpeedPale / this.myHeli.rotatePaleIdle * 1.3f);
		}
		else
		{
			this.newPosition = this.thisTransform.position + Vector3.up + this.thisTransform.forward;
			this.newPosition.y -= this.hit.distance - 0.2f;
			this.watterEffect.position = this.newPosition;
			this.ombreParent.position = this.newPosition;
			this.ombreParent.transform.up = this.hit.normal;
			this.newColor.a = 0.14f;
			this.material.color = this.newColor;
			float emission = 0f;
			if (!Config.VERY_LOW_FPS)
			{
				// Lerp with a factor of 1 always returns 20.
				emission = Mathf.Lerp(15f, 20f, 1f);
			}
			this.watterEffect.particleEmitter.maxEmission = emission;
			this.watterEffect.particleEmitter.minEmission = emission;
		}
		// Step 6 stops the water spray every frame, whatever the last raycast set.
		if (Config.Step == 6)
		{
			this.watterEffect.particleEmitter.emit = false;
		}
	}
}
