using UnityEngine;

/// <summary>
/// Siren sound of a beacon light, played through its AudioSource.
/// </summary>
public class Siren : MonoBehaviour
{
	public void Play ()
	{
		audio.Play();
	}

	public void Stop ()
	{
		audio.Stop();
	}
}
