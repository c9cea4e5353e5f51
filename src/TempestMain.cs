using UnityEngine;

/// <summary>
/// Mission script of type 38, which no mission of the catalogue uses: it grades nothing.
/// </summary>
public class TempestMain : MonoBehaviour
{
	public void MissionOK ()
	{
	}
}
