/*
 * Holds named key bindings that other scripts read by index and restores them from PlayerPrefs on
 * start. While binding mode is on, the next key event is assigned to the preset named
 * bindingKeyName. All bindings are then saved and the notification object is hidden.
 */
using UnityEngine;

[System.Serializable]
public class inputPreset
{
	public string name;
	public KeyCode key;
}

public class SL_inputManager : MonoBehaviour 
{
	public static SL_inputManager instance;
	public inputPreset[] inputs;
	
	public bool invertMouse;
	
	public bool bindingKey = false;
	public string bindingKeyName = string.Empty;
	
	void Start () 
	{
		instance = this;
		restoreKeyBindings();	
	}
	
	void OnGUI()
	{
		if(bindingKey)
		{
			// The first key event ends binding mode, so only that key is stored.
			if(Event.current.isKey)
			{
				foreach(inputPreset k in inputs)
				{
					if(k.name == bindingKeyName)
					{
						k.key = Event.current.keyCode;
						bindingKey = false;
						bindingKeyName = string.Empty;
						storeKeyBindings();
						GameObject.Find("assignKeyNotification").SetActiveRecursively(false);
					}
				}
			}
		}
	}
	
	void storeKeyBindings()
	{
		// This marker tells restoreKeyBindings that saved names exist; without it the inspector
		// defaults are kept.
		PlayerPrefs.SetInt("controlsChanged",1);
		foreach(inputPreset p in inputs)
		{
			PlayerPrefs.SetString(p.name,p.key.ToString());
		}
	}
	
	void restoreKeyBindings()
	{
		invertMouse = PlayerPrefs.GetString("MINVERSE") == "Yes";
		if(PlayerPrefs.HasKey("controlsChanged"))
		{
			foreach(inputPreset p in inputs)
			{
				// Parses each stored name back to a KeyCode, the reverse of the ToString in
				// storeKeyBindings.
				p.key = (KeyCode)System.Enum.Parse(typeof(KeyCode),PlayerPrefs.GetString(p.name));
			}
		}
	}
}
