/*
 * Toggles every object in allActive together by the distance between the "Player" object and this
 * transform. They are on below Config.ObjectDistance × DistanceMult and off at or beyond it. It
 * only acts while Config.refreshObjectQuality is set, and it calls SetActive only when the side of
 * the threshold changes.
 */
using UnityEngine;

public class ManageObjectDetail : MonoBehaviour
{
	private Transform player;
	private Transform thisTransform;
	private bool isActive;
	public GameObject[] allActive;
	/// <summary>
	/// Scales the shared distance per instance. For example, 1.5 with ObjectDistance 300 gives a
	/// 450 unit threshold.
	/// </summary>
	public float DistanceMult = 1.0f;


	void Start()
	{
		thisTransform = transform;
		player = GameObject.Find("Player").transform;
		// Starts as true, so an instance that begins out of range switches its objects off on the
		// first checked frame.
		isActive = true;
	}
	
	void Update()
	{
		
		if (!Config.refreshObjectQuality)  return;
		
		float distance = Utils.DistanceFast(player.position, thisTransform.position);

		if (!isActive && distance < Config.ObjectDistance * DistanceMult)
		{
			isActive = true;
			ActiveAll(true);
		}
		else
		if (isActive && distance >= Config.ObjectDistance * DistanceMult)
		{
			isActive = false;
			ActiveAll(false);
		}
		
	}
	private void ActiveAll(bool yes)
	{
		foreach (GameObject go in allActive)
		{
			go.SetActive(yes);
		}
		
	}

}
