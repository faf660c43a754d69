// Stand-in for the Unity engine: an audio source (no sound device here: what it plays is announced on the console).
namespace UnityEngine;

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool loop;

	public void Play() { Debug.Log("Music " + clip.name); }

	public void Stop() { }

	public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + clip.name); }
}
