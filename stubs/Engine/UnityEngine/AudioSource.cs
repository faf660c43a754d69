// Stand-in for the Unity engine: an audio source (no sound device here: a one-shot is announced on the console).
namespace UnityEngine;

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool loop;

	public bool isPlaying { get; private set; }

	public void Play() { isPlaying = clip != null; }

	public void Stop() { isPlaying = false; }

	public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + clip.name); }
}
