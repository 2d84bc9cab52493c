using UnityEngine;

/// <summary>
/// Music on the kept "master" object: the menu plays it, the level turns it off and the pause menu
/// plays it again.
/// </summary>
public class MADmusicPlayer : MonoBehaviour
{
	public static MADmusicPlayer Instance;

	public AudioClip[] sets;

	void Start()
	{
		Instance = this;
	}

	public void changeSet(int set)
	{
		audio.clip = sets[set];
	}

	public void turnOn()
	{
		if(!audio.isPlaying) audio.Play();
	}

	public void turnOff()
	{
		audio.Stop();
	}
}
