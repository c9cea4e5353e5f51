/*
 * Destroys its GameObject timeDestroy seconds after Awake. The delay is read only once, so later
 * changes to the field have no effect.
 */
using UnityEngine;

public class DestroyTime : MonoBehaviour {

	public float timeDestroy = 3.0f;

	void Awake () {
        Destroy(this.gameObject, timeDestroy);
	}
}
