/*
 * Once per scene, collects every object carrying one of the three distance markers, then, while
 * Config.refreshObjectQuality is set, turns each on or off every frame by its distance from the
 * "Main Camera" object. Plain objects use Config.ObjectDistance, mini objects a third of it, and
 * mission objects the full distance only while Config.MissionStep is 0. The public counters report
 * how many plain and mini objects are currently active.
 */
using UnityEngine;

public class ManageObject : MonoBehaviour {
	private Transform player;
    
	private DistanceObject[]      allObjects;
	private DistanceObjectMini[]  allObjectsMini;
	private DistanceObjectMission[]  allObjectsMission;

	public int objectActive;
    public int objectTotal;
    public int objectMiniTotal;
    public int objectMiniActive;

    void Awake()
    {       
		// FindObjectsOfType returns only active objects, so markers that are inactive at Awake or
		// created later are never managed.
		allObjects = FindObjectsOfType<DistanceObject> ();
        objectTotal = allObjects.Length;
		allObjectsMini = FindObjectsOfType<DistanceObjectMini> ();
        objectMiniTotal = allObjectsMini.Length;
		allObjectsMission = FindObjectsOfType<DistanceObjectMission> ();

		// Distance is measured from the camera's transform, not from the player.
		player = GameObject.Find("Main Camera").transform;
    }
    
    void Update()
    {
	  if (!Config.refreshObjectQuality) return;
	  
	  // These counts are rebuilt from zero each refresh, so they reflect only the current frame.
	  objectActive = 0;
	  foreach (DistanceObject go in allObjects) {  
		  float distance =Utils.DistanceFast(go.transform.position, player.position);
		  
		  if (distance>(Config.ObjectDistance)) {
			  go.gameObject.SetActive(false);
		  }
		  else {
			  go.gameObject.SetActive(true);
              objectActive++;
		  }
	   }
      
	   objectMiniActive = 0;
		foreach (DistanceObjectMini go in allObjectsMini) {  
			float distance =Utils.DistanceFast(go.transform.position, player.position);
			
			// Example: with ObjectDistance 300, mini objects show within 100 units and plain
			// objects within 300.
			if (distance>(Config.ObjectDistance/3.0f)) {
				go.gameObject.SetActive(false);
			} 
			else { 
				go.gameObject.SetActive(true);
                objectMiniActive++;
			}
		}

	   // distance refresh
	   if (Config.MissionStep == 0) {
			foreach (DistanceObjectMission go in allObjectsMission) {  
				float distance =Utils.DistanceFast(go.transform.position, player.position);
				
				if (distance>(Config.ObjectDistance)) {
					go.gameObject.SetActive(false);
				} else {
					go.gameObject.SetActive(true);
				}
			}
	   }
    }
}
