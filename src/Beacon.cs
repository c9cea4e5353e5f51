/*
 * Scrolls every child BeaconRing downward at Speed units per second and wraps it back up by the
 * height of the minY to maxY range. The whole beacon is destroyed when a layer 14 collider enters
 * its trigger.
 */
using UnityEngine;

public class Beacon : MonoBehaviour {

    public float minY;
    public float maxY;
    public float Speed = 200.0f;
    private BeaconRing[] allRing;
    private Vector3 pos = Vector3.zero;
    public bool disableOnTouch;

	void Start ()
    {
        // Rings are collected once here, so rings added later are not animated.
        allRing = GetComponentsInChildren<BeaconRing>();
	
	}

    void Update()
    {
        foreach (BeaconRing ring in allRing)
        {
            pos = ring.transform.position;
            pos.y -= Time.deltaTime * Speed;
            // The wrap adds the range only once per frame. For example, with minY 0, maxY 100,
            // Speed 200 and a frame of 0.02 s, a ring at y 2 drops to -2 and comes back at 98.
            if (pos.y < minY)
                pos.y += (maxY-minY);
            ring.transform.position = pos;
            
        }
    }

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 14)
		{
			Destroy(gameObject);
		}
	}

}
