/*
 * Each physics step turns toward the target, offset by rotateView, by a fraction equal to
 * deltaTime times smooth. With smooth at 5 and a 0.02 step, it moves 10% of the way.
 */
using UnityEngine;

public class testcam : MonoBehaviour
{
	public Transform target;

	public float smooth;

	public Vector3 lookRT;

	public Vector3 velrf;

	public Vector3 rotateView;

	private void Update()
	{
	}

	private void FixedUpdate()
	{
		Quaternion targetRotation = Quaternion.LookRotation(this.target.position - base.transform.position + this.rotateView);
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, targetRotation, Time.deltaTime * this.smooth);
	}
}
