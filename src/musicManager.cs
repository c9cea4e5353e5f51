/*
 * Keeps one static AudioSource, set in Awake, and fades it. Saving records the playback time and
 * starts a fade-out that stops playback at zero volume. Loading resumes from the saved time and
 * fades the volume back in.
 */
using UnityEngine;

public class musicManager : MonoBehaviour
{
	public static bool isPlaying;

	public static AudioSource audi;

	public static bool volumeLow;

	private void Awake()
	{
		musicManager.audi = base.GetComponent<AudioSource>();
	}

	public static void saveTimeMusicAndStop()
	{
		if (musicManager.audi.isPlaying)
		{
			musicManager.volumeLow = true;
			PlayerPrefs.SetFloat("musicB", musicManager.audi.time);
		}
	}

	public static void loadTimeMusicAndPlay()
	{
		musicManager.volumeLow = false;
		if (PlayerPrefs.HasKey("musicB"))
		{
			musicManager.audi.time = PlayerPrefs.GetFloat("musicB");
		}
		musicManager.audi.Play();
	}

	private void Update()
	{
		if (musicManager.volumeLow)
		{
			if (musicManager.audi.volume > 0f)
			{
				// Volume changes by deltaTime each frame, so a full fade takes about one second.
				musicManager.audi.volume -= Time.deltaTime;
			}
			else if (musicManager.audi.isPlaying)
			{
				musicManager.audi.Stop();
			}
		}
		else if (musicManager.audi.volume < 1f)
		{
			musicManager.audi.volume += Time.deltaTime;
		}
	}
}
