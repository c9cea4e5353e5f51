/*
 * Empty marker component. ManageObject toggles these objects by distance, but only while
 * Config.MissionStep is 0.
 */
using UnityEngine;

public class DistanceObjectMission : MonoBehaviour 
{

}
