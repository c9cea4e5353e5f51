/*
 * Moves an object around a looping list of waypoints. It turns toward the current target at speed
 * radians per second, moves forward at 25 times that rate only when nearly facing the target, and
 * keeps its height at the starting value. It stops moving once missionManager reports that it is
 * finished.
 */
using UnityEngine;

public class newTankMovement : MonoBehaviour {

	public Transform[] targets;
	public NoEscapeRocket missionManager;
	private float startingY;

	public float speed = 1.0f;
	/// <summary>
	/// Starts at index 1, so the first target is the second waypoint and targets needs at least two
	/// entries.
	/// </summary>
	private int currentTarget = 1;


	void Start () {
		startingY = transform.position.y;
	}

	// Update is called once per frame
	void Update () {

		if (missionManager.isFinnished) {
			return;
		}
		
		Vector3 relativePos = targets[currentTarget].position - transform.position;
		float step = Time.deltaTime * speed;
		Vector3 newDir = Vector3.RotateTowards(transform.forward, relativePos, step, 0.0F);
		transform.rotation = Quaternion.LookRotation(newDir);

		Vector3 direction = (targets[currentTarget].position - transform.position).normalized;
		float dot = Vector3.Dot(direction, transform.forward);

		// A dot above 0.9 means the target lies within about 26 degrees of straight ahead.
		if(dot > 0.9){
			step = 25.0f * Time.deltaTime * speed;
			transform.position = Vector3.MoveTowards(transform.position, targets[currentTarget].position, step);
		}
		
		float distance = Vector2.Distance (new Vector2(targets[currentTarget].position.x, targets[currentTarget].position.z), new Vector2(transform.position.x, transform.position.z));
		// Within 1 unit on the ground plane, it heads for the next waypoint, wrapping back to index 0
		// after the last one.
		if (distance < 1) {	
			if(targets.Length - 1 > currentTarget){
				currentTarget++;
			}
			else{
				currentTarget = 0;
			}
		} 
		// Height is reset every frame, so heading toward waypoints at other heights never lifts or
		// sinks the object.
		transform.position = new Vector3(transform.position.x, startingY, transform.position.z);
		
		
	}
}
