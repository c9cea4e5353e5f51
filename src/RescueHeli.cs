using UnityEngine;

/// <summary>
/// Mission script of type 34, which no mission of the catalogue uses: it grades nothing.
/// </summary>
public class RescueHeli : MonoBehaviour
{
	public void MissionOK ()
	{
	}

	public void SecondBT ()
	{
	}
}
