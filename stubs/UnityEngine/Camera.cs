// Stand-in for Unity's Camera and RenderingPath.
using System;

namespace UnityEngine
{
	public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }

	public class Camera : Behaviour
	{
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;

		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType<Camera>())
					if (camera.enabled && camera.CompareTag("MainCamera")) return camera;
				return null;
			}
		}

		/// <summary>
		/// Projects through a plain perspective over the whole screen, whereas Unity also honors
		/// the camera's viewport rect and orthographic mode.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float aspect = (float)Screen.width / Screen.height;
			float x = p.x / (p.z * tan * aspect);
			float y = p.y / (p.z * tan);
			return new Vector3((x + 1f) / 2f * Screen.width, (y + 1f) / 2f * Screen.height, p.z);
		}
	}
}
