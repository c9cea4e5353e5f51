/*
 * Holds the state of an object the magnet can carry. While free, it gets extra downward
 * acceleration. It shows colorActive while a layer-14 trigger overlaps it and plays impact sounds
 * once it has been carried. It also runs the countdown that blocks a new grab, and it counts a
 * flip into Config.currentScore3 once per object.
 */
using UnityEngine;

public class CanMagnet : MonoBehaviour
{
	public float massFly = 8;
	public float massGround =80;
	public bool isConnect;
	public bool isInTrash;

	public bool canFlip;
	public bool isFlip;

	public Color colorActive;
	public float countBeforeConnect;

	public bool isConnectedOnce;
	private Transform thisT;
	public AIMain myAi;


	void Awake()
	{
		thisT=transform;
		myAi=GetComponent<AIMain>();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer==14 && !isConnect && !isInTrash)
		{
			renderer.material.color=colorActive;
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.layer==14)
		{
		renderer.material.color=Color.white;
		}
	}
	void OnCollisionEnter(Collision check)
	{
		if(check.gameObject.layer==11 || check.gameObject.layer==9 ||check.gameObject.layer==8)
				{
					if(audio && !audio.isPlaying && isConnectedOnce)
					{
					audio.Play();
					}
				}
	}

	void FixedUpdate()
	{
		if(!isConnect)
		{
		rigidbody.AddForce(-Vector3.up*8f,ForceMode.Acceleration);
		}
	}

	void Update()
	{
	if(countBeforeConnect>0f)
	{
	countBeforeConnect-=Time.deltaTime;
		// Clamped to exactly 0 because Aimant attaches only when countBeforeConnect == 0; for
		// example, after a release it runs 1 → 0.98 → … → -0.01, then becomes 0.
		if(countBeforeConnect<0f)
		{
		countBeforeConnect=0f;
		}
	}
	if(!canFlip || isFlip || isConnect)
	{
		return;
	}
	
	// A tilt past 80 degrees either way on x or z counts as a flip: x = 90 is flipped, while x =
	// 350 (ten degrees the other way) is not. isFlip then blocks any further counting.
	if((thisT.eulerAngles.x > 80 && thisT.eulerAngles.x< 280) ||
	  (thisT.eulerAngles.z > 80 && thisT.eulerAngles.z< 280)  )
	{
		isFlip=true;
		Config.currentScore3++;
	}
	}

	public void RemoveCarAIScript()
	{
		// Removes every other script on the car, including the AIMain. Aimant calls CarDestroy on
		// that AIMain right after this; Destroy is deferred to the end of the frame, so that call
		// still reaches it.
		MonoBehaviour[] coms = GetComponents<MonoBehaviour>();
		foreach(MonoBehaviour com in coms)
		{
			if(com.GetType()!=typeof(CanMagnet))
			{
				Destroy(com);
			}
			
		}
		transform.Find("CollidersWheels").gameObject.SetActive(false);
		transform.Find("Audio").gameObject.SetActive(false);


	}
}
