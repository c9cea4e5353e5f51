/*
 * Every frame, copies the main camera's rotation onto this object so it always faces the same way
 * as the camera. Both transforms are cached once in Awake.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour 
{
	private Transform thisTransform;
	private Transform camTransform;
	
	void Awake()
	{
		thisTransform = transform;
		camTransform = Camera.main.transform;
	}
	
	void Update () {
		
		thisTransform.rotation = camTransform.rotation;
	
	}
}
