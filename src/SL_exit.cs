/*
 * Ends the game when the object named PLAYER enters this trigger, then after a ten-second fade
 * raises the saved difficulty one step and loads the intro scene.
 */
using UnityEngine;
using System.Collections;

public class SL_exit : MonoBehaviour {
	void OnTriggerEnter (Collider other) {
		if( other.name == "PLAYER" ){
			SL_Game.instance.gameEnded = true;
			SL_Game.instance.alive = false;
			
			StartCoroutine( end() );
		}
	}
	void Start () {
		// Disabled at start, so the trigger cannot fire until the object is activated again.
		this.gameObject.SetActiveRecursively(false);
	}
	
	IEnumerator end () {
		SL_GUI.instance.fadingBlack = true;
		yield return new WaitForSeconds(10);
		// Any value besides easy or normal, including an unset key, becomes hard.
		if( PlayerPrefs.GetString("DFCT") == "easy" ){
			PlayerPrefs.SetString("DFCT","normal");
		}
		else if( PlayerPrefs.GetString("DFCT") == "normal" ){
			PlayerPrefs.SetString("DFCT","hard");
		}
		else{
			PlayerPrefs.SetString("DFCT","hard");
		}
		SL_saveStateManager.instance.loadedGame = false;
		Application.LoadLevel( "SL_intro" );
	}
	
	void  OnDrawGizmos (){
	}
}
