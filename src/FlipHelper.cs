using UnityEngine;


/// <summary>
/// Sets a car upright again after it has been upside down too long.
/// </summary>
public class FlipHelper : MonoBehaviour
{
	/// Reset a flipped car automatically. After being fliped for more
	/// than 1.5 seconds, the car is flipped up to it's original orientation.
	

	private float m_LastTimeUp;
	private Transform thisTransform;
	private float MaxFlippedTime = 1.5f;

	void Start(){
		thisTransform = transform;
	}

	void Update ()
	{
		// Only works in game mode.
		if(Config.Step!=1)
		{return;}

		// If the car is upright...
		if(thisTransform.up.y > 0){
			// Keep track of the last frame time when the car is upright.
			m_LastTimeUp = Time.time;
		}else if(Time.time - m_LastTimeUp > MaxFlippedTime){
			// If the car has been upside down for too long... 
			// Translate the car upward so it doesn't fall into the ground.
			thisTransform.Translate(Vector3.up * 2,Space.World);
			// Remove all orientation values except for y orientation.
			Vector3 tmpV=thisTransform.rotation.eulerAngles;
			thisTransform.rotation = Quaternion.Euler(0,tmpV.y,0);
			
		}
	}

}
