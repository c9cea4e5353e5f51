using UnityEngine;

/// <summary>
/// Mission script of type 27, which no mission of the catalogue uses: it grades nothing.
/// </summary>
public class SanglierMain : MonoBehaviour
{
	public void MissionOK ()
	{
	}
}
