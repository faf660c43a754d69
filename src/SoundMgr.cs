/*
 * Plays music and sound effects on one looping AudioSource, which sits on its own GameObject
 * created on first access.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
	static SoundMgr instance;

	public static SoundMgr Instance
	{
		get
		{
			// Unity's boolean test is false for a destroyed object, so a destroyed manager is
			// created again.
			if (!instance)
				instance = new GameObject("SoundMgr").AddComponent<SoundMgr>();
			return instance;
		}
	}

	public bool playRoleSound = true;
	AudioSource source;

	void Awake()
	{
		source = gameObject.AddComponent<AudioSource>();
		source.loop = true;
	}

	public void play(BgMusic music)
	{
		source.Stop();
		// The clip is loaded from Sound/ plus the enum name; None or a missing clip leaves the
		// music silent.
		source.clip = music == BgMusic.None ? null : Resources.Load<AudioClip>("Sound/" + music);
		if (source.clip)
			source.Play();
	}

	public void playEffect(AudioClip clip)
	{
		// One-shot effects share the music source and play over the music without stopping it.
		if (clip)
			source.PlayOneShot(clip);
	}

	public void SetPlayRoleSoundEnable(bool enable)
	{
		playRoleSound = enable;
	}
}
