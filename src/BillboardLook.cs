/*
 * Every frame, turns the object to look along the main camera's forward direction, using the
 * camera's up vector, so it stays parallel to the camera's view plane.
 */
using UnityEngine;

public class BillboardLook : MonoBehaviour {
	
	private Camera m_Camera;
	private Transform thisTransform;

	void Awake()
	{
		m_Camera = Camera.main;
		thisTransform = transform;
	}
	
	void Update()
	{
		thisTransform.LookAt(transform.position+(m_Camera.transform.rotation*Vector3.forward),
		                     m_Camera.transform.rotation*Vector3.up);
	}
}
