/*
 * A pickup the player collects by holding the pick key while its first renderer is visible. The
 * battery and isItem flags choose its kind: a counted scrap goal (updates the found count, runs an
 * optional effect, shifts weather and raises agro), a battery (adds flashlight energy), or an
 * inventory item (may also write a PlayerPrefs key). Start sets the agro step from the difficulty
 * string stored under "DFCT". On a loaded game it silently replays a saved pick; on a new game it
 * clears that save key. In both branches Start ends with the object and its children deactivated.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// What picking a page does besides counting it; none first, so a page with no effect does nothing.
/// </summary>
public enum goalEffect
{
	none,
	activateObject,
	deactivateObject,
	playSound,
	lightning
}

public class collectableGoal_terminal : MonoBehaviour
{
	public bool picked = false;
	private int seconds = 5;
	public Renderer[] renderersToHide;
	private Renderer primaryRenderer;
	public goalEffect _goalEffect;
	public AudioClip effectSound;
	public GameObject effectObject;
	public bool battery;
	public bool isItem;
	public bool weatherModeMinus = true;
	public float weatherMod = 0.15F;
	public AudioClip pickSound;
	public int batteryPower = 300;
	public bool summonSlender = true;
	public string itemName = "item";
	public int countToAdd = 1;
	public string itemPawnName = "null";
	/// <summary>
	/// Start overwrites this per difficulty; an unrecognised difficulty string keeps the default of
	/// 3.
	/// </summary>
	private int agroMod = 3;
	/// <summary>
	/// A value of 0 means no int is written; likewise the string "null" in the next two fields
	/// means unset.
	/// </summary>
	public int setKeyValue;
	public string setPrefsKey = "null";
	public string setKeyValue2 = "null";
	
	void Start ()
	{
		// Hard adds 6 agro per scrap, normal 4 and easy 3.
		if(PlayerPrefs.GetString("DFCT") == "hard")
		{
			agroMod = 6;
		}
		if(PlayerPrefs.GetString("DFCT") == "normal")
		{
			agroMod = 4;
		}
		if(PlayerPrefs.GetString("DFCT") == "easy")
		{
			agroMod = 3;
		}
		
		// Only this first renderer is tested for visibility, so the array must hold at least one
		// entry.
		primaryRenderer = renderersToHide[0];
		
		if(SL_saveStateManager.instance.loadedGame)
		{
			loadCollectableGoal();
		}
		else
		{
			// The save key is the difficulty joined to the object name, so "normal" and "page3"
			// give "normalpage3". Deleting it on a new game stops an earlier run's pick from
			// carrying over.
			PlayerPrefs.DeleteKey(PlayerPrefs.GetString("DFCT") + gameObject.name);
			gameObject.SetActiveRecursively(false);
		}
	}
	
	void Update()
	{
		// GetKey is true on every frame the key is held, so picked is what keeps one pick from
		// repeating.
		if(Input.GetKey(SL_inputManager.instance.inputs[7].key) && !picked && primaryRenderer.isVisible == true)
		{
			// Neither flag set means a scrap goal, battery alone means a battery, and isItem alone
			// means an item.
			if(!battery && !isItem)
			{
				picked = true;
				
				foreach (var render in renderersToHide)
				{
					render.enabled = false;
				}
				
				SL_Game.instance.goalsFound = SL_Game.instance.goalsFound + 1;
				
				// With maxGoals 8 and goalsFound 3 the title reads "5 scraps left.".
				StartCoroutine(updateTitle());
				
				
				if(SL_slender.instance != null && summonSlender == true)
				{
					SL_slender.instance.haunt();
				}
				
				// At most one effect runs because _goalEffect holds a single value; none matches
				// no branch.
				if(_goalEffect == goalEffect.activateObject)
				{
					effectObject.SetActiveRecursively(true);
				}
				
				if(_goalEffect == goalEffect.deactivateObject)
				{
					effectObject.SetActiveRecursively(false);
				}
				
				if(_goalEffect == goalEffect.playSound)
				{
					IE_SoundPlayer.instance.playSound(effectSound, 0.9F, gameObject.transform, false, false, false, 1F);
				}
				
				if(_goalEffect == goalEffect.lightning)
				{
					StartCoroutine(lightning.instance.lighten());
				}
				
				// With the defaults, weather drops by 0.15 per scrap.
				if(weatherModeMinus == true)
				{
					SL_weatherMaster.instance.weather = SL_weatherMaster.instance.weather - weatherMod;
				}
				if(weatherModeMinus == false)
				{
					SL_weatherMaster.instance.weather = SL_weatherMaster.instance.weather + weatherMod;
				}
				
				SL_Game.instance.updateScrapsCollect();
				// This line runs even when summonSlender is false, unlike the haunt call above.
				if(SL_slender.instance != null) SL_slender.instance.agro = SL_slender.instance.agro + agroMod;
			}
			else if(battery && !isItem)
			{
				picked = true;
				
				foreach (var render in renderersToHide)
				{
					render.enabled = false;
				}
				
				// Energy is added with no upper bound here; the default adds 300.
				SL_flashLight.instance.energy = SL_flashLight.instance.energy + batteryPower;
				StartCoroutine(updateTitleBattery());
			}
			else if(!battery && isItem)
			{
				item item = new item();
				item.name = itemName;
				item.count = countToAdd;
				item.pawnName = itemPawnName;
				
				SL_Game.instance.addItem(item);
				SL_GUI.instance.printTitle(item.name, 4);
				
				picked = true;
				
				foreach (var render in renderersToHide)
				{
					render.enabled = false;
				}
				
				// When both an int and a string are set, both writes go to the same key, and the
				// string is written last.
				if(setPrefsKey != "null")
				{
					if(setKeyValue != 0)
					{
						PlayerPrefs.SetInt(setPrefsKey, setKeyValue);
					}
					
					if(setKeyValue2 != "null")
					{
						PlayerPrefs.SetString(setPrefsKey, setKeyValue2);
					}
				}
			}
			
			// This sound plays for every kind of pick, not just scrap goals.
			if(pickSound != null)
			{
				IE_SoundPlayer.instance.playSound(pickSound, 1F, gameObject.transform, false, false, false, 1F);
			}
		}
	}
	
	/// <summary>
	/// Prints the remaining count. The wait after it holds the coroutine open for seconds, and
	/// nothing follows it.
	/// </summary>
	IEnumerator updateTitle()
	{
		SL_GUI.instance.printTitle(SL_Game.instance.maxGoals - SL_Game.instance.goalsFound + " scraps left.");
		yield return new WaitForSeconds(seconds);
	}
	
	IEnumerator updateTitleBattery()
	{
		SL_GUI.instance.printTitle("Batteries");
		yield return new WaitForSeconds(seconds);
	}
	
	/// <summary>
	/// Only the key's presence is checked, not its value. The replay gives no feedback: it does not
	/// count the scrap, show a title, haunt, play sound or flash lightning, and batteries add no
	/// energy. Weather and agro are applied again, and items are re-added to the inventory.
	/// </summary>
	void loadCollectableGoal()
	{
		if( PlayerPrefs.HasKey(PlayerPrefs.GetString("DFCT") + gameObject.name) )
		{
			if(!battery && !isItem)
			{
				picked = true;
				
				foreach (var render in renderersToHide)
				{
					render.enabled = false;
				}
				
				if(_goalEffect == goalEffect.activateObject)
				{
					effectObject.SetActiveRecursively(true);
				}
				
				if(_goalEffect == goalEffect.deactivateObject)
				{
					effectObject.SetActiveRecursively(false);
				}
				
				if(weatherModeMinus == true)
				{
					SL_weatherMaster.instance.weather = SL_weatherMaster.instance.weather - weatherMod;
				}
				if(weatherModeMinus == false)
				{
					SL_weatherMaster.instance.weather = SL_weatherMaster.instance.weather + weatherMod;
				}
				
				if(SL_slender.instance != null) SL_slender.instance.agro = SL_slender.instance.agro + agroMod;
			}
			else if(battery && !isItem)
			{
				picked = true;
				
				foreach (var render in renderersToHide)
				{
					render.enabled = false;
				}
			}
			else if(!battery && isItem)
			{
				item item = new item();
				item.name = itemName;
				item.count = countToAdd;
				item.pawnName = itemPawnName;
				
				SL_Game.instance.addItem(item);
				
				picked = true;
				
				foreach (var render in renderersToHide)
				{
					render.enabled = false;
				}
			}
		}
		
		// This runs whether or not a saved pick was found.
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Only picked objects write the key; unpicked ones leave any existing key in place.
	/// </summary>
	void saveGame()
	{
		if(picked == true)
		{
			PlayerPrefs.SetString(PlayerPrefs.GetString("DFCT") + gameObject.name, "picked");
		}
	}
}
