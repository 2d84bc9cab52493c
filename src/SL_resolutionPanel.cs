/*
 * Lets the player pick a screen resolution from a fixed list and apply it. Start finds the list
 * entry that matches the current screen. Update clamps the index, which is changed from outside,
 * and shows the apply button only while a different entry is chosen. setResolution applies the
 * entry and saves it for SL_master to restore on the next launch.
 */
using UnityEngine;

public class SL_resolutionPanel : MonoBehaviour {
	
	public GameObject resolutionApplyButton;
	
	public TextMesh resolutionText;
	
	public int currentResolutionID;
	/// <summary>
	/// Stays -1 when the current screen size is not in the list, so after Update clamps the index
	/// to 0 the apply button appears.
	/// </summary>
	private int selectedResolutionID = -1;
	
	public Vector2[] resolutions;

	void Start() {
		Vector2 currentRes = new Vector2(Screen.width, Screen.height);
		
		int i = 0;
		foreach(Vector2 res in resolutions) {
			if(currentRes == res) {
				selectedResolutionID = i;
				break;
			}
			i++;
		}
		currentResolutionID = selectedResolutionID;
	}
	
	/// <summary>
	/// Awake runs before Start, so the button is hidden before the first Update decides to show it.
	/// </summary>
	void Awake() {
		resolutionApplyButton.SetActiveRecursively(false);
	}
	
	void Update() {
		
		if(currentResolutionID < 0) currentResolutionID = 0;
		if(currentResolutionID > resolutions.Length-1) currentResolutionID = resolutions.Length-1;
		
		if(selectedResolutionID != currentResolutionID) {
			if(!resolutionApplyButton.active) resolutionApplyButton.SetActiveRecursively(true);
			// Shows the candidate size, for example 1280x720, while a change is pending, and the
			// real screen size otherwise.
			resolutionText.text = resolutions[currentResolutionID].x + "x" + resolutions[currentResolutionID].y;
		} else {
			if(resolutionApplyButton.active) resolutionApplyButton.SetActiveRecursively(false);
			resolutionText.text = Screen.width + "x" + Screen.height;
		}
	}
	
	/// <summary>
	/// Keeps the window mode saved in WINDOWED, where 1 means windowed, and stores resX and resY
	/// for the next start.
	/// </summary>
	public void setResolution() {
		selectedResolutionID = currentResolutionID;
		
		bool fullscreen = true;
		if(PlayerPrefs.GetInt("WINDOWED") == 1) fullscreen = false;
		
		Screen.SetResolution((int)resolutions[selectedResolutionID].x, (int)resolutions[selectedResolutionID].y, fullscreen);
		PlayerPrefs.SetInt("resX", (int)resolutions[selectedResolutionID].x);
		PlayerPrefs.SetInt("resY", (int)resolutions[selectedResolutionID].y);
	}
}
