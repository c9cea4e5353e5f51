/*
 * Merges the meshes of this object and its children into one new mesh on this object's MeshFilter,
 * disabling each source object.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class meshCombine : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		for ( int i = 0 ; i < meshFilters.Length ; i++ ) {
			combine[i].mesh = meshFilters[i].sharedMesh;
			// Each part keeps its world placement inside the combined mesh.
			combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
			meshFilters[i].gameObject.active = false;
		}
		transform.GetComponent<MeshFilter>().mesh = new Mesh();
		transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
		// This object's own filter is in the list and was disabled by the loop, so it is switched
		// back on.
		transform.gameObject.active = true;
	}
}
