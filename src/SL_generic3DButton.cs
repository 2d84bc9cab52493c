/*
 * Drives a clickable 3D menu element. It enlarges and brightens its label on hover, shows the
 * current value of an option, key binding or extra in an "indicator" child, and on click runs the
 * action named by its key string. Actions include starting or continuing games per difficulty,
 * cycling graphics settings through SL_master, and starting key rebinding in SL_inputManager.
 * Others switch option subpages, step the resolution and volume, toggle unlocked extras and zoom
 * photos. Hover and click handling pause while a key is being bound.
 */
using UnityEngine;

public class SL_generic3DButton : MonoBehaviour 
{
	public bool hover;
	
	private Vector3 baseScale;
	
	/// <summary>
	/// Label colour when not hovered; the material's original colour is put back on hover.
	/// </summary>
	private Color greyColor = new Color(0.4f,0.4f,0.4f,1);
	private TextMesh text;
	private Color baseColor;
	
	public GameObject paperAudio;
	public GameObject hoverAudio;
	
	/// <summary>
	/// PlayerPrefs key shown in the indicator, read as "int", "float" or "string" according to
	/// playerPrefsKeyType. Any other type leaves the indicator text unchanged.
	/// </summary>
	public string playerPrefsKey = string.Empty;
	public string playerPrefsKeyType = string.Empty;
	
	/// <summary>
	/// Action name matched in executeButton. Most actions need an exact match, but any key
	/// containing "CONTROL_" or "photo" also reaches those branches.
	/// </summary>
	public string key;
	public string keyName = string.Empty;
	
	public bool isOption = false;
	private TextMesh indicatorText;
	
	public bool isKeyOption = false;
	
	public GameObject subPage1,subPage2,subPage3;
	
	public SL_resolutionPanel resPanel;
	
	public bool isExtras;
	public string extrasKey = string.Empty;
	
	public bool isPhoto;
	public bool zoomPhoto;
	
	public Transform zoomedPhotoTransform;
	private Vector3 normalPhotoPosition;
	/// <summary>
	/// These photos are unzoomed whenever this one is clicked, so only one stays zoomed if each
	/// photo lists all the others.
	/// </summary>
	public SL_generic3DButton[] otherPhotos;

	public GameObject assignKeyNotification;
	public GameObject overwriteNotification;
	
	void Start () 
	{
		baseScale = this.gameObject.transform.localScale;
		
		// The label and indicator are found by child name. A button without a "New Text" child
		// skips label colouring, and one without an "indicator" child skips option value display.
		Transform child = this.gameObject.transform.Find("New Text");
		if(child != null)
		{
			text = child.GetComponent<TextMesh>();
		}
		
		if(text != null)
		{
			baseColor = text.renderer.material.color;
		}
		
		child = this.gameObject.transform.Find("indicator");
		if(child != null)
		{
			indicatorText = child.GetComponent<TextMesh>();
		}
		
		// An extra whose PlayerPrefs value is nonzero counts as unlocked. It becomes an option
		// with a short label chosen by a substring of its key; a locked extra stays a plain
		// button.
		if(isExtras && PlayerPrefs.GetInt(extrasKey) != 0)
		{
			isOption = true;
			if(extrasKey.Contains("hud") == true)
			{
				text.text = "HUD:";
			}
			if(extrasKey.Contains("black") == true)
			{
				text.text = "B&W:";
			}
			if(extrasKey.Contains("lamp") == true)
			{
				text.text = "LAMP:";
			}
		}
		
		// Photos whose extrasKey value is still 0 destroy themselves, so only unlocked photos
		// remain.
		if(isPhoto && PlayerPrefs.GetInt(extrasKey) == 0)
		{
			Destroy(this.gameObject);
		}
		
		// Recorded once as the spot an unzoomed photo drifts back to.
		normalPhotoPosition = this.gameObject.transform.position;
	}
	
	void Update () 
	{
		if(!SL_inputManager.instance.bindingKey)
		{
			// Hover grows the button by 20%; a zoomed photo stays at its base scale.
			if(hover && !zoomPhoto)
			{
				this.gameObject.transform.localScale = baseScale * 1.2f;
				if(text != null)
				{
					text.renderer.material.color = baseColor;
				}
			}
			else
			{
				this.gameObject.transform.localScale = baseScale;
				if(text != null)
				{
					text.renderer.material.color = greyColor;
				}
			}
			
			if(isOption && indicatorText != null)
			{
				// Normal int options show 1 as On and anything else as Off. Extras show 1 as Off
				// and 2 as On, matching the toggles in executeButton; any other extras value is
				// shown as the raw number.
				if(playerPrefsKeyType == "int")
				{
					indicatorText.text = PlayerPrefs.GetInt(playerPrefsKey) + string.Empty;
					if(!isExtras)
					{
						if(indicatorText.text == "1")
						{
							indicatorText.text = "On";
						}
						else
						{	
							indicatorText.text = "Off";
						}
					}
					else
					{
						if(indicatorText.text == "1")
						{
							indicatorText.text = "Off";
						}
						if(indicatorText.text == "2")
						{
							indicatorText.text = "On";
						}
					}
				}
				if(playerPrefsKeyType == "float")
				{
					indicatorText.text = PlayerPrefs.GetFloat(playerPrefsKey) + string.Empty;
				}
				if(playerPrefsKeyType == "string")
				{
					indicatorText.text = PlayerPrefs.GetString(playerPrefsKey);
				}
			}
			if(isKeyOption)
			{
				// Shows the KeyCode bound to the preset named keyName, with arrow and modifier
				// names shortened, for example LeftShift becomes L-Shift.
				foreach(inputPreset preset in SL_inputManager.instance.inputs)
				{
					if(preset.name == keyName)
					{
						indicatorText.text = preset.key.ToString();
						if(indicatorText.text == "LeftArrow")
						{
							indicatorText.text = "Left";
						}
						if(indicatorText.text == "RightArrow")
						{
							indicatorText.text = "Right";
						}
						if(indicatorText.text == "UpArrow")
						{
							indicatorText.text = "Up";
						}
						if(indicatorText.text == "DownArrow")
						{
							indicatorText.text = "Down";
						}
						if(indicatorText.text == "LeftShift")
						{
							indicatorText.text = "L-Shift";
						}
						if(indicatorText.text == "RightShift")
						{
							indicatorText.text = "R-Shift";
						}
						if(indicatorText.text == "LeftControl")
						{
							indicatorText.text = "L-Ctrl";
						}
						if(indicatorText.text == "RightControl")
						{
							indicatorText.text = "R-Ctrl";
						}
						if(indicatorText.text == "LeftAlt")
						{
							indicatorText.text = "L-Alt";
						}
						if(indicatorText.text == "RightAlt")
						{
							indicatorText.text = "R-Alt";
						}
					}
				}
			}
		}
		
		if(isPhoto)
		{
			if(zoomPhoto)
			{
				// Each frame covers a fixed share of the remaining distance, so the photo eases
				// toward its target and slows as it arrives.
				this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, zoomedPhotoTransform.position,Time.fixedDeltaTime * 7);
			}
			else
			{
				this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position,normalPhotoPosition,Time.fixedDeltaTime * 7);
			}
		}
	}
	
	/// <summary>
	/// Set on every frame the cursor stays over the collider and cleared in OnMouseExit.
	/// </summary>
	void OnMouseOver()
	{
		hover = true;
	}
	
	void OnMouseEnter()
	{
		if(!SL_inputManager.instance.bindingKey)
		{
			hoverAudio.audio.Play();
		}
	}
	
	void OnMouseExit()
	{
		hover = false;
	}
	
	void OnMouseDown()
	{
		if(!SL_inputManager.instance.bindingKey)
		{
			paperAudio.audio.Play();
			executeButton(key);
		}
	}
	
	/// <summary>
	/// Every matching branch runs in order rather than stopping at the first match. For example,
	/// "NG_easy" starts a new game when no easy save exists, and otherwise stores the difficulty
	/// and shows the overwrite prompt.
	/// </summary>
	private void executeButton(string key)
	{	
		if(key == "NG_easy")
		{
			// A new game starts directly only when this difficulty has no "_gameSaved" key, the
			// marker written by SL_gameplayMaster.shoutSaveGame.
			if(!PlayerPrefs.HasKey("easy_gameSaved"))
			{
				SL_saveStateManager.instance.loadedGame = false;
				PlayerPrefs.SetString("DFCT","easy");
				Application.LoadLevel("SL_intro");
			}
		}
		if(key == "NG_normal")
		{
			if(!PlayerPrefs.HasKey("normal_gameSaved"))
			{
				SL_saveStateManager.instance.loadedGame = false;
				PlayerPrefs.SetString("DFCT","normal");
				Application.LoadLevel("SL_intro");
			}
		}
		if(key == "NG_hard")
		{
			if(!PlayerPrefs.HasKey("hard_gameSaved"))
			{
				SL_saveStateManager.instance.loadedGame = false;
				PlayerPrefs.SetString("DFCT","hard");
				Application.LoadLevel("SL_intro");
			}
		}
		
		// DFCT is stored before the prompt so that "NG_forceNewGame" knows which difficulty's save
		// marker to delete.
		if(key == "NG_easy" && PlayerPrefs.HasKey("easy_gameSaved"))
		{
			PlayerPrefs.SetString("DFCT","easy");
			overwriteNotification.SetActiveRecursively(true);
		}
		if(key == "NG_normal" && PlayerPrefs.HasKey("normal_gameSaved"))
		{
			PlayerPrefs.SetString("DFCT","normal");
			overwriteNotification.SetActiveRecursively(true);
		}
		if(key == "NG_hard" && PlayerPrefs.HasKey("hard_gameSaved"))
		{
			PlayerPrefs.SetString("DFCT","hard");
			overwriteNotification.SetActiveRecursively(true);
		}
		
		if(key == "NG_forceNewGame")
		{
			// Only the marker is deleted. Other values under the difficulty prefix remain, but the
			// components here read them only when loadedGame is true.
			PlayerPrefs.DeleteKey(PlayerPrefs.GetString("DFCT") + "_gameSaved");
			SL_saveStateManager.instance.loadedGame = false;
			Application.LoadLevel("SL_intro");
		}
		if(key == "NG_cancelNewGame")
		{
			overwriteNotification.SetActiveRecursively(false);
		}
		
		// The "_c" keys continue a save: with loadedGame true, components restore their saved
		// state in Start.
		if(key == "NG_easy_c")
		{
			SL_saveStateManager.instance.loadedGame = true;
			PlayerPrefs.SetString("DFCT","easy");
			Application.LoadLevel("SL_intro");
		}
		if(key == "NG_normal_c")
		{
			SL_saveStateManager.instance.loadedGame = true;
			PlayerPrefs.SetString("DFCT","normal");
			Application.LoadLevel("SL_intro");
		}
		if(key == "NG_hard_c")
		{
			SL_saveStateManager.instance.loadedGame = true;
			PlayerPrefs.SetString("DFCT","hard");
			Application.LoadLevel("SL_intro");
		}
		
		if(key == "donate")
		{
			Application.OpenURL("https://www.paypal.com/us/cgi-bin/webscr?cmd=_flow&SESSION=SESSION_PLACEHOLDER&dispatch=DISPATCH_PLACEHOLDER");
		}
		
		if(key == "quit")
		{
			Application.Quit();
		}
		if(key == "O_ssao")
		{
			SL_master.instance.changeVariable("SSAO");
		}
		if(key == "O_bloom")
		{
			SL_master.instance.changeVariable("BLOOM");
		}
		if(key == "O_shafts")
		{
			SL_master.instance.changeVariable("SHAFTS");
		}
		if(key == "O_dof")
		{
			SL_master.instance.changeVariable("DOF");
		}
		if(key == "O_minverse")
		{
			SL_master.instance.changeVariable("MINVERSE");
		}
		
		if(key == "O_shadows")
		{
			// Shadows cycle soft, hard, none, then back to soft, and textures cycle high, medium,
			// low in the same way. Any other stored value leaves the setting unchanged.
			if(SL_master.instance.shadows == "soft")
			{
				PlayerPrefs.SetString("shadows","hard");
				SL_master.instance.updateLocalVariables();
			}
			else if(SL_master.instance.shadows == "hard")
			{
				PlayerPrefs.SetString("shadows","none");
				SL_master.instance.updateLocalVariables();
			}
			else if(SL_master.instance.shadows == "none")
			{
				PlayerPrefs.SetString("shadows","soft");
				SL_master.instance.updateLocalVariables();
			}
		}
		if(key == "O_textures")
		{
			if(SL_master.instance.textures == "high")
			{
				PlayerPrefs.SetString("textures","medium");
				SL_master.instance.updateLocalVariables();
			}
			else if(SL_master.instance.textures == "medium")
			{
				PlayerPrefs.SetString("textures","low");
				SL_master.instance.updateLocalVariables();
			}
			else if(SL_master.instance.textures == "low")
			{
				PlayerPrefs.SetString("textures","high");
				SL_master.instance.updateLocalVariables();
			}
		}
		if(key == "O_windowed")
		{
			SL_master.instance.changeVariable("WINDOWED");
		}
		
		// Puts the input manager into binding mode. Its OnGUI then assigns the next key event to
		// the preset named keyName and hides the notification.
		if(key.Contains("CONTROL_"))
		{
			SL_inputManager.instance.bindingKey = true;
			SL_inputManager.instance.bindingKeyName = keyName;
			assignKeyNotification.SetActiveRecursively(true);
		}
		if(key == "opt_graphics")
		{
			subPage1.SetActiveRecursively(true);
			subPage2.SetActiveRecursively(false);
			subPage3.SetActiveRecursively(false);
		}
		if(key == "opt_controls")
		{
			subPage1.SetActiveRecursively(false);
			subPage2.SetActiveRecursively(true);
			subPage3.SetActiveRecursively(false);
		}
		if(key == "opt_audio")
		{
			subPage1.SetActiveRecursively(false);
			subPage2.SetActiveRecursively(false);
			subPage3.SetActiveRecursively(true);
		}
		
		// Only the index changes here; "RES_apply" asks the panel to apply the chosen resolution.
		if(key == "RES_>")
		{
			resPanel.currentResolutionID += 1;
		}
		if(key == "RES_<")
		{
			resPanel.currentResolutionID -= 1;
		}
		if(key == "RES_apply")
		{
			resPanel.setResolution();
		}
		if(key == "VOL_<")
		{
			// Volume moves in steps of 0.1, clamped to 0..1 and rounded to tenths. This trims
			// float drift, so 0.3 plus 0.1 is stored as 0.4, and a step past 1 or below 0 stays at
			// the limit.
			SL_master.instance.VOLUME = Mathf.Round(Mathf.Clamp01(SL_master.instance.VOLUME - 0.1f) * 10) / 10;
			SL_master.instance.changeVariable("VOLUME");
		}
		if(key == "VOL_>")
		{
			SL_master.instance.VOLUME = Mathf.Round(Mathf.Clamp01(SL_master.instance.VOLUME + 0.1f) * 10) / 10;
			SL_master.instance.changeVariable("VOLUME");
		}
		
		if(key == "EXTRAS_hud")
		{
			if(isOption)
			{
				// Extras toggle between 1 and 2. A value of 0 is never changed here, and Start
				// only makes the button an option once the value is nonzero.
				if(PlayerPrefs.GetInt("EXTRAS_hud") == 1)
				{
					PlayerPrefs.SetInt("EXTRAS_hud",2);
				}
				else if(PlayerPrefs.GetInt("EXTRAS_hud") == 2)
				{
					PlayerPrefs.SetInt("EXTRAS_hud",1);
				}
				SL_master.instance.updateLocalVariables();
			}
		}
		if(key == "EXTRAS_blackwhite")
		{
			if(isOption)
			{
				if(PlayerPrefs.GetInt("EXTRAS_blackwhite") == 1)
				{
					PlayerPrefs.SetInt("EXTRAS_blackwhite",2);
				}
				else if(PlayerPrefs.GetInt("EXTRAS_blackwhite") == 2)
				{
					PlayerPrefs.SetInt("EXTRAS_blackwhite",1);
				}
				SL_master.instance.updateLocalVariables();
			}
		}
		if(key == "EXTRAS_lamp")
		{
			if(isOption)
			{
				if(PlayerPrefs.GetInt("EXTRAS_lamp") == 1)
				{
					PlayerPrefs.SetInt("EXTRAS_lamp",2);
				}
				else if(PlayerPrefs.GetInt("EXTRAS_lamp") == 2)
				{
					PlayerPrefs.SetInt("EXTRAS_lamp",1);
				}
				SL_master.instance.updateLocalVariables();
			}
		}
		
		// Toggles this photo's zoom and unzooms the listed other photos.
		if(key.Contains("photo"))
		{
			zoomPhoto = !zoomPhoto;
			foreach(SL_generic3DButton photo in otherPhotos)
			{
				photo.zoomPhoto = false;
			}
		}
	}
	
	/// <summary>
	/// Hides all three subpages on disable. Only subPage1 is checked for null, so buttons that use
	/// subpages must set all three.
	/// </summary>
	void OnDisable()
	{
		if(subPage1 != null)
		{
			subPage1.SetActiveRecursively(false);
			subPage2.SetActiveRecursively(false);
			subPage3.SetActiveRecursively(false);
		}
	}
}
