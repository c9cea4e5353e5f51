using UnityEngine;

/// <summary>
/// Mission script of type 30, which no mission of the catalogue uses: it grades nothing.
/// </summary>
public class DemolitionHeli : MonoBehaviour
{
	public void MissionOK ()
	{
	}

	public void SecondBT ()
	{
	}
}
