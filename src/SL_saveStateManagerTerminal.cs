/*
 * Marks a save point that lights up while the player stands in its trigger. Releasing the bound
 * key there records this point's name in the save manager, sets savingGame and pauses the game. On
 * start, if a loaded game's saved point matches this object's name, the player's footstep clip and
 * inside-building flag are restored.
 */
using UnityEngine;

public class SL_saveStateManagerTerminal : MonoBehaviour {
	
	private bool on;
	public bool inBuilding;
	
	public AudioClip footsteps;
	
	public Renderer rnd;
	private Color normalColor = new Color(0f,0.15f,0.15f,0f);
	private Color highlightColor = Color.white;
	
	void Start() {
		Debug.Log(PlayerPrefs.GetString(PlayerPrefs.GetString("DFCT")+"_latestPoint"));
		// The key is the difficulty string plus "_latestPoint", for example "normal_latestPoint",
		// and it is matched against this object's name, so save point names must be unique.
		if(SL_saveStateManager.instance.loadedGame && PlayerPrefs.GetString(PlayerPrefs.GetString("DFCT")+"_latestPoint") == gameObject.name) {
			
			SL_Player.instance.footstepDirt = footsteps;
			if(inBuilding) SL_Player.instance.insideBuilding = true;
			
			Debug.Log("found save latest save point: "+gameObject.name);
		}
	}
	
	void Update() {
		// Uses the key bound at slot 7 of the input manager; GetKeyUp fires once on release.
		if(on && Input.GetKeyUp(SL_inputManager.instance.inputs[7].key)) {
			// Only sets fields here; this script does not write the point to PlayerPrefs.
			SL_saveStateManager.instance.latestPoint = gameObject.name;
			SL_saveStateManager.instance.savingGame = true;
			
			SL_Game.instance.pauseGame();
		}
	}
	
	void OnTriggerEnter(Collider other) {
		// The player is recognised by the object name "PLAYER".
		if(other.name == "PLAYER") {
			rnd.material.SetColor("_RimColor", highlightColor);
			on = true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.name == "PLAYER") {
			rnd.material.SetColor("_RimColor", normalColor);
			on = false;
		}
	}
	
	void OnDrawGizmos () {
		
	}
}
