/*
 * Drives a light from a two-state flag: normal night lighting or a brief lightning flash. Each
 * flash plays a random thunder clip on whichever of the two audio sources is free, and a
 * background loop rolls for a flash once per second. Other code can call lighten through instance,
 * which stays null until Start has run.
 */
using UnityEngine;
using System.Collections;

public class lightning : MonoBehaviour
{
	public static lightning instance;
		
	public Light light;
	public AudioClip[] lightningSFX;
	public AudioSource audioSourceA;
	public AudioSource audioSourceB;
	public Color eveningColor;
	public Color nightColor;
	public Color lightningColor;
	public float weatherMultiplier;
	public int rangeFreq = 1;
	public float normalIntensity = 0.2F;
	public float lightningIntensity = 5;

	/// <summary>
	/// 0 means normal lighting, 1 means a flash is in progress.
	/// </summary>
	private int state;
	
	void Start ()
	{
		instance = this;
		
		StartCoroutine(lightningRoutine());
	}
	
	void FixedUpdate ()
	{
		if(state == 0)
		{
			light.intensity = normalIntensity;
			// weatherMultiplier 0 gives the evening colour and 1 gives the night colour; Lerp
			// clamps values outside that range.
			light.color = Color.Lerp(eveningColor, nightColor, weatherMultiplier);
		}
		else if(state == 1)
		{
			light.intensity = lightningIntensity;
			light.color = lightningColor;
		}
	}
	
	public IEnumerator lighten()
	{	
		if(!audioSourceA.isPlaying)
		{
			int random = Random.Range(0, lightningSFX.Length);
			audioSourceA.clip = lightningSFX[random];
			audioSourceA.Play();
			
		}
		else if(!audioSourceB.isPlaying)
		{
			int random = Random.Range(0, lightningSFX.Length);
			audioSourceB.clip = lightningSFX[random];
			audioSourceB.Play();
		}
		else
		{
			// When both sources are busy the call ends with no sound and no flash, which caps
			// overlapping strikes at two.
			yield break;
		}
		
		state = 1;
		// If two flashes overlap, the first one to finish resets state to 0 and cuts the second
		// short.
		yield return new WaitForSeconds(0.05F);
		state = 0;
	}
	
	IEnumerator lightningRoutine()
	{
		while(true)
		{
			// The int overload excludes its upper bound, so roll is 0 to 99. With rangeFreq 1 only
			// a roll of 99 strikes (1% per second); with rangeFreq 10, rolls of 90 to 99 strike
			// (10%).
			int roll = Random.Range(0, 100);
			if(roll >= 100-rangeFreq) StartCoroutine(lighten());
			yield return new WaitForSeconds(1);
		}
	}
}
