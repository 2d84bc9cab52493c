/*
 * Loads the menu scene one second after start.
 */
using UnityEngine;
using System.Collections;

public class SL_preloader : MonoBehaviour {

	void Start () {
		// WaitForSeconds runs on scaled time, so a time scale of 0 would stall the wait; resetting
		// it to 1 first lets the load happen.
		Time.timeScale = 1f;
		StartCoroutine(count());
	}
	
	IEnumerator count() {
		Debug.Log("asd");
		yield return new WaitForSeconds(1f);
		
		Application.LoadLevel("SL_menu");
	}
}
