/*
 * Flickers a light each fixed step from random rolls, and can burn it out once when something
 * enters its trigger. A burn flashes the light white, emits 500 sparkles, then destroys the
 * light's object after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class SL_dynamicLight : MonoBehaviour
{
	public ParticleSystem sparkles;
	public Light _light;

	public float lightFreq = 50.0f;
	public float sparkleFreq = 50.0f;

	public bool sync = true;

	public bool canBurn = false;
	public int burnChance = 5;
	
	public AudioClip burnSound;

	public Color lowEnergyColor;
	private Color baseColor;

	private bool burned=false;

	void Start()
	{
		baseColor = _light.color;
	}
	
	void FixedUpdate()
	{


		if(!burned)
		{
			// Without sync, one roll is checked against two separate thresholds. With lightFreq 50
			// and sparkleFreq 20, a roll of 30 keeps the base color but makes no sparkles.
			if(!sync)
			{
				float rand = Random.value * 100.0f;

				if(rand < lightFreq)
				{
					_light.color = baseColor;
				}
				else
				{
					_light.color = lowEnergyColor;
				}

					
				if(rand < sparkleFreq)
				{
					sparkles.Emit(50);
					gameObject.audio.Play();
				}


			}
			else
			{
				float rand = Random.value * 100.0f;

				if(rand < sparkleFreq)
				{
					sparkles.Emit(50);
					gameObject.audio.Play();
					
					_light.color = baseColor;
				}
				else
				{
					_light.color = lowEnergyColor;
				}

			}
		}
	}
	
	void OnTriggerEnter()
	{
		if(canBurn)
		{
			// Random.Range(0,100) returns an integer from 0 to 99, so burnChance 5 means a 5%
			// chance. Setting burned first also stops the flicker in FixedUpdate.
			int rand = Random.Range(0,100);
			if(rand < burnChance && !burned)
			{
				burned = true;
				
				StartCoroutine(burn());
			}
		}
	}
	
	public IEnumerator burn()
	{
		
		IE_SoundPlayer.instance.playSound(burnSound,1.0f, gameObject.transform,false,false,false,1.0f);

		_light.color = Color.white;
		_light.intensity = 10.0f;
		sparkles.Emit(500);
		yield return new WaitForSeconds(0.3f);
		Destroy(_light.gameObject);
		
	}
}
