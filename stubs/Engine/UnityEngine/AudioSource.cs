// Stand-in for the Unity engine: an audio source (no sound device here: it keeps what it was told to play).
namespace UnityEngine;

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool loop, mute;

	public bool isPlaying { get; private set; }
	public AudioClip lastOneShot { get; private set; }

	public void Play() { isPlaying = clip != null; }

	public void Stop() { isPlaying = false; }

	public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
}
