using UnityEngine;

/// <summary>
/// Mission script of type 22, which no mission of the catalogue uses: it grades nothing.
/// </summary>
public class ParcoursMain : MonoBehaviour
{
	public void MissionOK ()
	{
	}
}
