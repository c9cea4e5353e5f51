/*
 * Fires a short flash of the white lens flare, with a sound, when the "Player" car passes within
 * 80 units at a speed above 32. At most one flash can start every 6 seconds. Automatic triggering
 * is skipped while Config.refreshObjectQuality is set, but activeFlash can also be called
 * directly.
 */
using UnityEngine;

public class RadarFlash : MonoBehaviour {
	
	public LensFlare white;
	private CarPhysics myCar;
	
	
	private Transform thisTransform;
	private Transform myPlayer;
	
	public bool enableFlash;
	
	/// <summary>
	/// The 6.0 here is overwritten in Start.
	/// </summary>
	private float lastTimeFlash =6.0f;
	private float timeFlash;
	public float maxBright = 15.0f;
	/// <summary>
	/// Direction of the flash ramp: 1 while brightening and -1 while fading.
	/// </summary>
	private int sensFlash = 1;
	
	void Start()
	{    
		myCar = GameObject.Find("Player").GetComponent<CarPhysics>();
		myPlayer = myCar.transform;
		thisTransform = transform;
		// A time far in the past makes the 6 s cooldown already over, so the first pass can flash
		// at once.
		lastTimeFlash = -1000.0f;
	}
	
	void Update () 
	{
		if (enableFlash) 
		{
			// timeFlash climbs at 10 per second, reaches the turn point of 1.5 in 0.15 s, then
			// falls back below 0 in another 0.15 s.
			timeFlash += Time.deltaTime *10.0f * sensFlash;
			if (timeFlash > 1.5f) {
				sensFlash = -1;
			}
			else
			if (timeFlash<0.0f) 
			{
				enableFlash = false;
			}
			// Clamping holds full brightness while timeFlash is between 1 and 1.5. For example, at
			// 0.5 the brightness is 7.5 when maxBright is 15, and below 0 it is 0.
			white.brightness = maxBright * Mathf.Clamp01(timeFlash);
		}
		
		// The animation above keeps running during the cooldown. Only the trigger check waits the
		// 6 s.
		if (Time.time - lastTimeFlash < 6.0f)
			return;

		if (Config.refreshObjectQuality)
			return;
		
		if (myCar.Speed > 32.0f)
		{
			float distance =Utils.DistanceFast(myPlayer.position, thisTransform.position);
			if (distance<80.0f)
			{
		    	activeFlash();
			}
		}
	}
	
	public void activeFlash()
	{
		// Records the start time for the cooldown and restarts the ramp from zero, going upward.
		lastTimeFlash =Time.time;
		enableFlash = true;
		sensFlash = 1;
		timeFlash = 0.0f;
		audio.Play();
	}
}
