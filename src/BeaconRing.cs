/*
 * Empty marker component that Beacon finds among its children to learn which transforms to scroll.
 */
using UnityEngine;

public class BeaconRing : MonoBehaviour {
}
