/*
 * Empty marker component. ManageObject collects every instance and turns its GameObject on or off
 * by distance against Config.ObjectDistance.
 */
using UnityEngine;

public class DistanceObject : MonoBehaviour 
{

}
