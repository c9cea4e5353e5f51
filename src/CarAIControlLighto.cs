using UnityEngine;

/// <summary>
/// Drives its car toward target at speed while driving is on.
/// </summary>
public class CarAIControlLighto : MonoBehaviour
{
	public bool driving=true;
	public Transform target;
	public float speed=10f;

	void Update ()
	{
		if(!driving || !target)
		{
			return;
		}
		Vector3 toTarget=target.position-transform.position;
		if(toTarget.magnitude<0.1f)
		{
			return;
		}
		transform.rotation=Quaternion.LookRotation(toTarget);
		transform.position=Vector3.MoveTowards(transform.position,target.position,speed*Time.deltaTime);
	}
}
