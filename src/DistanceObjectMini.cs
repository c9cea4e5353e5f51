/*
 * Empty marker component. ManageObject toggles these objects using a third of
 * Config.ObjectDistance.
 */
using UnityEngine;

public class DistanceObjectMini : MonoBehaviour 
{

}
