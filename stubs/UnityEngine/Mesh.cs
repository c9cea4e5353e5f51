// Stand-in for Unity's Mesh.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		/// <summary>
		/// Merges only vertices; Unity also merges triangles.
		/// </summary>
		public void CombineMeshes(CombineInstance[] combine)
		{
			List<Vector3> all = new List<Vector3>();
			foreach (CombineInstance c in combine)
			{
				if (c.mesh == null) continue;
				foreach (Vector3 v in c.mesh.vertices) all.Add(c.transform.MultiplyPoint(v));
			}
			vertices = all.ToArray();
		}
	}
}
