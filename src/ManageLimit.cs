/*
 * Keeps thisGameobject active only while the player is more than 1250 units from the origin on x
 * or on z. The check runs only while Config.refreshObjectQuality is set. SetActive is called only
 * when that condition changes.
 */
using UnityEngine;

public class ManageLimit : MonoBehaviour {
	private Transform player;
	public GameObject thisGameobject;
    private bool isActive;


    void Start()
    {       
		player = GameObject.Find("Player").transform;
		// Starts as true, so if the player begins inside the square, the first checked frame
		// deactivates the object.
		isActive = true;
    }
    
    void Update()
    {
	if (!Config.refreshObjectQuality) return;
        // For example, a player at x 1300, z 0 counts as in, and one at x 1000, z 1000 does not.
        bool isIn = (Mathf.Abs(player.position.x) > 1250.0f || Mathf.Abs(player.position.z) > 1250.0f);
		
        if (!isActive && isIn)
        {
            isActive = true;
		    thisGameobject.SetActive(true);
        }
        else
        if (isActive && !isIn)
        {
			isActive = false;
            thisGameobject.SetActive(false);
        }
        
    }
}
