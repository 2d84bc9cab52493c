/*
 * Runs the player's flashlight. A bound key toggles it, and the mouse wheel sets a brightness
 * multiplier from 0.25 to 1 unless the book is open. A coroutine drains energy every quarter
 * second while the light is lit and sets its intensity from difficulty, multiplier and energy.
 * Energy is restored from PlayerPrefs for a loaded game and written back by saveGame. Lamp mode 2
 * turns it into a coloured point light and keeps SL_lightBlinker enabled.
 */
using UnityEngine;
using System.Collections;

public class SL_flashLight : MonoBehaviour 
{
	public static SL_flashLight instance;
	
	public Light flashl;
	private float basicIntensity;
	
	public Color asLampColor;
	public float asLampRange;
	
	public AudioClip flashlightSound;
	
	private LensFlare lens;
	
	public bool on = true;
	
	public int energy = 3000;
	
	public float follow = 10.0f;
	
	private float lightMultiplier = 1f;
	/// <summary>
	/// Fixed scale applied on top of lightMultiplier, so even the brightest setting gives a quarter
	/// of the inspector intensity.
	/// </summary>
	private float internalLightMultiplier = 0.25f;
	
	void Start () 
	{
		instance = this;
		// Captured before any change so every later intensity is scaled from the inspector value.
		basicIntensity = flashl.intensity;
		
		StartCoroutine(energyRoutine());
		
		if(SL_master.instance.EXTRAS_lamp == 2)
		{
			flashl.type = LightType.Point;
			flashl.color = asLampColor;
			flashl.range = asLampRange;
		}
		else
		{
			this.gameObject.GetComponent<SL_lightBlinker>().enabled = false;
		}
		
		// A fresh game starts at 3000 whatever the inspector holds; for a loaded game the saved
		// value below then replaces it.
		energy = 3000;
		
		lens = this.gameObject.GetComponent<LensFlare>();
		
		if(SL_saveStateManager.instance.loadedGame)
		{
			// The key is the difficulty string plus "_energy", the same key saveGame writes, so
			// each difficulty keeps its own energy.
			energy = PlayerPrefs.GetInt(PlayerPrefs.GetString("DFCT") + "_energy");
		}
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(SL_inputManager.instance.inputs[5].key) && on && !SL_ultraVision.instance.ultraLightOn)
		{
			flashl.enabled = !flashl.enabled;
			IE_SoundPlayer.instance.playSound(flashlightSound,1,this.gameObject.transform,false,false,false,1);
		}
		// The wheel also pages the book, so brightness only changes when there is no book or it is
		// closed.
		if(Input.GetAxis("Mouse ScrollWheel") != 0 && (SL_fileBook.instance == null || !SL_fileBook.instance.opened))
		{	
			lightMultiplier += Input.GetAxis("Mouse ScrollWheel");
			
			if(lightMultiplier < 0.25f)
			{
				lightMultiplier = 0.25f;
			}
			if(lightMultiplier > 1)
			{
				lightMultiplier = 1;
			}
		}
		
		if(flashl.enabled)
		{
			// The lens flare follows half the light's intensity and drops to zero while the light
			// is off.
			lens.brightness = this.light.intensity * 0.5f;
		}
		else
		{
			lens.brightness = 0;
		}
	}
	
	public void turnOff()
	{
		flashl.enabled = false;
		on = false;
	}
	
	IEnumerator energyRoutine()
	{
		yield return new WaitForSeconds(0.1f);
		if(SL_Game.instance != null)
		{
			while(true)
			{
				// Drain per tick is lightMultiplier*2 rounded, raised to at least 1. At 0.25 the
				// value 0.5 rounds to 0 and is lifted to 1; at 1 it is 2. That makes 4 to 8 energy
				// per second while lit.
				int drain = Mathf.RoundToInt(lightMultiplier*2);
				
				if(drain < 1)
				{
					drain = 1;
				}
				
				if(flashl.enabled)
				{
					energy -= drain;
				}
				
				if(energy <= 0)
				{
					energy = 0;
				}
				
				// Nothing in this loop adds energy, so this cap only affects values that come from
				// outside it, such as a loaded save.
				if(energy >= 5000)
				{
					energy = 5000;
				}
				
				if(SL_fileBook.instance != null)
				{
					if(!SL_fileBook.instance.opened)
					{
						if(PlayerPrefs.GetString("DFCT") == "normal" || PlayerPrefs.GetString("DFCT") == "hard")
						{
							// On normal and hard, intensity fades linearly below 100 energy: 50
							// gives half the full value and 0 gives darkness. Easy always uses the
							// full value.
							if(energy < 100)
							{
								flashl.intensity = basicIntensity * (energy * 0.01f) * lightMultiplier * internalLightMultiplier;
							}
							else
							{
								flashl.intensity = basicIntensity * lightMultiplier * internalLightMultiplier;
							}
						}
						else if(PlayerPrefs.GetString("DFCT") == "easy")
						{
							flashl.intensity = basicIntensity * lightMultiplier * internalLightMultiplier;
						}
					}
					else
					{
						// While the book is open, the flashlight intensity is held at zero.
						flashl.intensity = 0;
					}
				}
				else
				{
					if(PlayerPrefs.GetString("DFCT") == "normal" || PlayerPrefs.GetString("DFCT") == "hard")
					{
						if(energy < 100)
						{
							flashl.intensity = basicIntensity * (energy * 0.01f) * lightMultiplier * internalLightMultiplier;
						}
						else
						{
							flashl.intensity = basicIntensity * lightMultiplier * internalLightMultiplier;
						}
					}
					else if(PlayerPrefs.GetString("DFCT") == "easy")
					{
						flashl.intensity = basicIntensity * lightMultiplier * internalLightMultiplier;
					}
				}
					
				yield return new WaitForSeconds(0.25f);
			}
		}
	}
	
	/// <summary>
	/// Private, but still reached by the saveGame BroadcastMessage that SL_gameplayMaster sends.
	/// </summary>
	void saveGame()
	{
		PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT") + "_energy",energy);
	}
}
