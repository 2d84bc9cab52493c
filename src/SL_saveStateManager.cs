/*
 * Wraps PlayerPrefs for save data behind a static instance. It also holds flags and the name of
 * the latest save point that other scripts set and read.
 */
using UnityEngine;

public class SL_saveStateManager : MonoBehaviour {
	
	public static SL_saveStateManager instance;
	
	public bool loadedGame;
	
	public bool savingGame;
	
	public string latestPoint = string.Empty;
	
	void Start() {
		instance = this;
	}
	
	public void storeVariable(string name, string _string) {
		PlayerPrefs.SetString(name, _string);
	}
	
	public void storeVariable(string name, int _int) {
		PlayerPrefs.SetInt(name, _int);
	}
	
	public void storeVariable(string name, float _float) {
		PlayerPrefs.SetFloat(name, _float);
	}
	
	/// <summary>
	/// Each loader returns a sentinel for a missing key: -1, -1f or an empty string. A stored -1
	/// cannot be told apart from a missing key.
	/// </summary>
	public int loadIntegerVariable(string name) {
		if(PlayerPrefs.HasKey(name)) {
			return PlayerPrefs.GetInt(name);
		} return -1;
	}
	
	public float loadFloatVariable(string name) {
		if(PlayerPrefs.HasKey(name)) {
			return PlayerPrefs.GetFloat(name);
		} return -1f;
	}
	
	public string loadTextVariable(string name) {
		if(PlayerPrefs.HasKey(name)) {
			return PlayerPrefs.GetString(name);
		} return string.Empty;
	}
	
	public static bool isVariableStored (string name) {
		if(PlayerPrefs.HasKey(name)) {
			return true;
		} return false;
	}
	
	public void deleteVariable(string name) {
		PlayerPrefs.DeleteKey(name);
	}
	
	/// <summary>
	/// Deletes every key, settings included; SL_master writes its defaults only in its Start.
	/// </summary>
	public void resetGame() {
		PlayerPrefs.DeleteAll();
	}
}
