using UnityEngine;

/// <summary>
/// Plays one-shot sounds, each on a new object with its own AudioSource at the given transform,
/// removed when the clip ends.
/// </summary>
public class IE_SoundPlayer : MonoBehaviour
{
	public static IE_SoundPlayer instance;

	void Start()
	{
		instance = this;
	}

	/// <summary>
	/// loop plays until the object is removed, follow moves the sound with the transform, keep lets
	/// it last across levels.
	/// </summary>
	public void playSound(AudioClip clip, float volume, Transform at, bool loop, bool follow, bool keep, float pitch)
	{
		GameObject sound = new GameObject("sound_" + clip.name);
		sound.transform.position = at.position;
		if(follow) sound.transform.parent = at;
		if(keep) DontDestroyOnLoad(sound);

		AudioSource source = sound.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		source.loop = loop;
		source.Play();

		if(!loop) Destroy(sound, clip.length);
	}
}
