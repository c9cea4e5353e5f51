/*
 * Starts and stops a particle emitter and this object's audio together, so the sparks and their
 * sound stay paired.
 */
using UnityEngine;

public class SparksEffect : MonoBehaviour
{
	private ParticleEmitter myEmit;

	private void Awake()
	{
		this.myEmit = base.GetComponent<ParticleEmitter>();
	}

	public void ActiveSparks()
	{
		this.myEmit.emit = true;
		base.audio.Play();
	}

	public void DesactiveSparks()
	{
		this.myEmit.emit = false;
		base.audio.Stop();
	}
}
