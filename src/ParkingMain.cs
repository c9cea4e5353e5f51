using UnityEngine;

/// <summary>
/// Mission script of type 2, which no mission of the catalogue uses: it grades nothing.
/// </summary>
public class ParkingMain : MonoBehaviour
{
	public void MissionOK ()
	{
	}
}
