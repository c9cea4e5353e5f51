using UnityEngine;

/// <summary>
/// UI marker kept on WorldObject's screen point as Cam sees it.
/// </summary>
public class captureTargeto : MonoBehaviour
{
	public GameObject WorldObject;
	public Camera Cam;

	void LateUpdate ()
	{
		if(!WorldObject || !Cam)
		{
			return;
		}
		transform.position=Cam.WorldToScreenPoint(WorldObject.transform.position);
	}
}
