/*
 * Holds two integers, wayhold and way; its Awake is empty.
 */
using UnityEngine;

public class SetMissionWay : MonoBehaviour {
	public int wayhold;
	public int way;

	void Awake(){
 	}
}
