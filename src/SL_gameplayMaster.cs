/*
 * Marks a save for the current difficulty and stores the latest checkpoint. It then broadcasts
 * saveGame down its own hierarchy so each component writes its own state.
 */
using UnityEngine;

public class SL_gameplayMaster : MonoBehaviour 
{
	public static SL_gameplayMaster instance;
	
	void Start () 
	{
		instance = this;
	}
	
	public void shoutSaveGame()
	{
		// The menu checks this key with HasKey, so its existence marks a save; its empty value is
		// never read.
		PlayerPrefs.SetString(PlayerPrefs.GetString("DFCT") + "_gameSaved", string.Empty);
		PlayerPrefs.SetString(PlayerPrefs.GetString("DFCT") + "_latestPoint", SL_saveStateManager.instance.latestPoint);
		this.gameObject.transform.BroadcastMessage("saveGame");
	}
}
