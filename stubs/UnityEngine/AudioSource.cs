// Stand-in for Unity's AudioSource: playback state only, no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		float delay = -1f;
		float currentVolume = 1f;

		public AudioClip clip;
		/// <summary>
		/// Not clamped here; Unity keeps pitch within -3 to 3.
		/// </summary>
		public float pitch = 1f;
		public bool loop;
		public float time;
		public bool isPlaying { get; private set; }

		public float volume
		{
			get => currentVolume;
			set => currentVolume = Mathf.Clamp01(value);
		}

		public void Play()
		{
			delay = -1f;
			isPlaying = clip != null;
		}

		public void PlayDelayed(float delay)
		{
			isPlaying = false;
			this.delay = delay;
		}

		public void Stop()
		{
			isPlaying = false;
			delay = -1f;
			time = 0f;
		}

		protected internal override void EngineTick(float dt)
		{
			if (!enabled || AudioListener.pause) return;
			if (delay >= 0f)
			{
				delay -= dt;
				if (delay < 0f) Play();
				return;
			}
			if (!isPlaying) return;
			time += dt * pitch;
			if (clip != null && time < clip.length) return;
			if (loop && clip != null && clip.length > 0f) time %= clip.length;
			else Stop();
		}
	}
}
