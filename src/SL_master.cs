/*
 * Keeps the game's settings and unlock progress in one object that survives scene loads and
 * mirrors PlayerPrefs. Start restores a saved resolution, writes a default for each missing key,
 * then copies the prefs into the public fields through updateLocalVariables. changeVariable flips
 * or stores one setting and then re-reads every field the same way. When the game scene loads,
 * these fields decide which camera effects, texture limit and HUD stay on.
 */
using UnityEngine;

public class SL_master : MonoBehaviour {
	
	/// <summary>
	/// Set in Start, so this static is null until this object has started; other scripts read the
	/// settings through it.
	/// </summary>
	public static SL_master instance;
	
	public Resolution CURRRES;
	public Resolution[] resolutions;
	
	/// <summary>
	/// These defaults are overwritten from PlayerPrefs by updateLocalVariables, so the stored
	/// values are the ones the game uses.
	/// </summary>
	public bool DOF = true;
	public bool BLOOM = true;
	public bool NOISE = true;
	public bool SHAFTS = true;
	public bool SSAO = true;
	public bool COLORC = true;
	public string shadows = "soft";
	public string shadowsResolution = "high";
	public string textures = "high";
	public string aniso = "true";
	public float VOLUME = 1f;
	
	/// <summary>
	/// OnLevelWasLoaded treats only the value 2 as on for the HUD and black-and-white extras.
	/// </summary>
	public int EXTRAS_hud;
	public int EXTRAS_blackwhite;
	public int EXTRAS_lamp;
	/// <summary>
	/// Each photo flag is compared against 1 in updateLocalVariables; all six at 1 unlock the lamp
	/// extra.
	/// </summary>
	public int photo01;
	public int photo02;
	public int photo03;
	public int photo04;
	public int photo05;
	public int photo06;
	public Texture2D[] tex_photographs;
	public Texture2D tex_noPhoto;
	
	/// <summary>
	/// Cleared by the first updateLocalVariables call; until then OnLevelWasLoaded skips the
	/// menu-scene refresh.
	/// </summary>
	private bool firstVisit = true;
	
	void Start() {
		// Keeps this component alive across scene loads, so its fields and OnLevelWasLoaded carry
		// into later scenes.
		DontDestroyOnLoad(this);
		instance = this;
		
		Application.targetFrameRate = 60;
		
		// Both keys are written together by the resolution panel. A stored WINDOWED of 1 opens a
		// window, and any other value opens full screen.
		if(PlayerPrefs.HasKey("resX") && PlayerPrefs.HasKey("resY")) {
			Debug.Log(PlayerPrefs.GetInt("resX")+"x"+PlayerPrefs.GetInt("resY"));
			
			bool fullscreen = true;
			if(PlayerPrefs.GetInt("WINDOWED") == 1) fullscreen = false;
			
			Screen.SetResolution(PlayerPrefs.GetInt("resX"), PlayerPrefs.GetInt("resY"), fullscreen);
		}
		
		// Writes each missing key with its default, so the unconditional reads in
		// updateLocalVariables return these values instead of the 0, empty or 0.0 fallbacks.
		// WINDOWED defaults to 1, so a first run is windowed.
		if(!PlayerPrefs.HasKey("DOF")) {
			PlayerPrefs.SetInt("DOF", 1);
		}
		if(!PlayerPrefs.HasKey("BLOOM")) {
			PlayerPrefs.SetInt("BLOOM", 1);
		}
		if(!PlayerPrefs.HasKey("NOISE")) {
			PlayerPrefs.SetInt("NOISE", 1);
		}
		if(!PlayerPrefs.HasKey("SHAFTS")) {
			PlayerPrefs.SetInt("SHAFTS", 1);
		}
		if(!PlayerPrefs.HasKey("SSAO")) {
			PlayerPrefs.SetInt("SSAO", 1);
		}
		if(!PlayerPrefs.HasKey("COLORC")) {
			PlayerPrefs.SetInt("COLORC", 1);
		}
		if(!PlayerPrefs.HasKey("WINDOWED")) {
			PlayerPrefs.SetInt("WINDOWED", 1);
		}
		if(!PlayerPrefs.HasKey("DFCT")) {
			PlayerPrefs.SetString("DFCT", "normal");
		}
		if(!PlayerPrefs.HasKey("VOLUME")) {
			PlayerPrefs.SetFloat("VOLUME", 1f);
		}
		if(!PlayerPrefs.HasKey("shadows")) {
			PlayerPrefs.SetString("shadows", "soft");
		}
		if(!PlayerPrefs.HasKey("shadowsResolution")) {
			PlayerPrefs.SetString("shadowsResolution", "high");
		}
		if(!PlayerPrefs.HasKey("textures")) {
			PlayerPrefs.SetString("textures", "high");
		}
		if(!PlayerPrefs.HasKey("aniso")) {
			PlayerPrefs.SetString("aniso", "true");
		}
		if(!PlayerPrefs.HasKey("MINVERSE")) {
			PlayerPrefs.SetString("MINVERSE", "No");
		}
		if(!PlayerPrefs.HasKey("EXTRAS_hud")) {
			PlayerPrefs.SetInt("EXTRAS_hud", 0);
		}
		if(!PlayerPrefs.HasKey("EXTRAS_blackwhite")) {
			PlayerPrefs.SetInt("EXTRAS_blackwhite", 0);
		}
		if(!PlayerPrefs.HasKey("EXTRAS_lamp")) {
			PlayerPrefs.SetInt("EXTRAS_lamp", 0);
		}
		if(!PlayerPrefs.HasKey("photo01")) {
			PlayerPrefs.SetInt("photo01", 0);
		}
		if(!PlayerPrefs.HasKey("photo02")) {
			PlayerPrefs.SetInt("photo02", 0);
		}
		if(!PlayerPrefs.HasKey("photo03")) {
			PlayerPrefs.SetInt("photo03", 0);
		}
		if(!PlayerPrefs.HasKey("photo04")) {
			PlayerPrefs.SetInt("photo04", 0);
		}
		if(!PlayerPrefs.HasKey("photo05")) {
			PlayerPrefs.SetInt("photo05", 0);
		}
		if(!PlayerPrefs.HasKey("photo06")) {
			PlayerPrefs.SetInt("photo06", 0);
		}
		
		updateLocalVariables();		
	}
	
	/// <summary>
	/// Each graphics toggle flips its field and stores 1 for on or 0 for off; the final refresh
	/// reads the same values back. An unknown name changes nothing but still refreshes all fields.
	/// </summary>
	public void changeVariable(string name) {
		if(name == "DOF") {
			DOF = !DOF;
			if(!DOF) PlayerPrefs.SetInt("DOF", 0);
			else PlayerPrefs.SetInt("DOF", 1);
		}
		if(name == "BLOOM") {
			BLOOM = !BLOOM;
			if(!BLOOM) PlayerPrefs.SetInt("BLOOM", 0);
			else PlayerPrefs.SetInt("BLOOM", 1);
		}
		if(name == "NOISE") {
			NOISE = !NOISE;
			if(!NOISE) PlayerPrefs.SetInt("NOISE", 0);
			else PlayerPrefs.SetInt("NOISE", 1);
		}
		if(name == "SHAFTS") {
			SHAFTS = !SHAFTS;
			if(!SHAFTS) PlayerPrefs.SetInt("SHAFTS", 0);
			else PlayerPrefs.SetInt("SHAFTS", 1);
		}
		if(name == "SSAO") {
			SSAO = !SSAO;
			if(!SSAO) PlayerPrefs.SetInt("SSAO", 0);
			else PlayerPrefs.SetInt("SSAO", 1);
		}
		if(name == "COLORC") {
			COLORC = !COLORC;
			if(!COLORC) PlayerPrefs.SetInt("COLORC", 0);
			else PlayerPrefs.SetInt("COLORC", 1);
		}
		// VOLUME is not toggled: the current field value is saved, so the field must be set before
		// this call.
		if(name == "VOLUME") {
			PlayerPrefs.SetFloat("VOLUME", instance.VOLUME);
		}
		if(name == "MINVERSE") {
			if(PlayerPrefs.GetString("MINVERSE") == "No") {
				PlayerPrefs.SetString("MINVERSE", "Yes");
				SL_inputManager.instance.invertMouse = true;
			} else {
				PlayerPrefs.SetString("MINVERSE", "No");
				SL_inputManager.instance.invertMouse = false;
			}
		}
		// WINDOWED stores 1 for a window, so a stored 1 becomes 0 as the screen switches to full,
		// and vice versa.
		if(name == "WINDOWED") {
			if(PlayerPrefs.GetInt("WINDOWED") == 1) {
				PlayerPrefs.SetInt("WINDOWED", 0);
				Screen.fullScreen = true;
			} else {
				PlayerPrefs.SetInt("WINDOWED", 1);
				Screen.fullScreen = false;
			}
		}
		
		updateLocalVariables();
	}
	
	public void updateLocalVariables() {
		// Any nonzero stored int counts as on.
		if(PlayerPrefs.GetInt("DOF") == 0) DOF = false; else DOF = true;
		if(PlayerPrefs.GetInt("BLOOM") == 0) BLOOM = false; else BLOOM = true;
		if(PlayerPrefs.GetInt("NOISE") == 0) NOISE = false; else NOISE = true;
		if(PlayerPrefs.GetInt("SHAFTS") == 0) SHAFTS = false; else SHAFTS = true;
		if(PlayerPrefs.GetInt("SSAO") == 0) SSAO = false; else SSAO = true;
		if(PlayerPrefs.GetInt("COLORC") == 0) COLORC = false; else COLORC = true;
		
		shadows = PlayerPrefs.GetString("shadows");
		shadowsResolution = PlayerPrefs.GetString("shadowsResolution");
		textures = PlayerPrefs.GetString("textures");
		aniso = PlayerPrefs.GetString("aniso");
		VOLUME = PlayerPrefs.GetFloat("VOLUME");
		
		EXTRAS_hud = PlayerPrefs.GetInt("EXTRAS_hud");
		EXTRAS_blackwhite = PlayerPrefs.GetInt("EXTRAS_blackwhite");
		EXTRAS_lamp = PlayerPrefs.GetInt("EXTRAS_lamp");
		photo01 = PlayerPrefs.GetInt("photo01");
		photo02 = PlayerPrefs.GetInt("photo02");
		photo03 = PlayerPrefs.GetInt("photo03");
		photo04 = PlayerPrefs.GetInt("photo04");
		photo05 = PlayerPrefs.GetInt("photo05");
		photo06 = PlayerPrefs.GetInt("photo06");
		
		// Unlocks the lamp extra once all six photos are 1; the EXTRAS_lamp field was read above, so
		// it is set here as well.
		if(photo01 == 1 && photo02 == 1 && photo03 == 1 && photo04 == 1 && photo05 == 1 && photo06 == 1 && PlayerPrefs.GetInt("EXTRAS_lamp") == 0) { PlayerPrefs.SetInt("EXTRAS_lamp", 1); EXTRAS_lamp = 1; }
		
		firstVisit = false;
	}
	
	void OnLevelWasLoaded() {
		// Effects are only switched off here, never on, so the scene's camera must start with all
		// of them enabled.
		if(Application.loadedLevelName == "slender_clone") {
			Debug.Log("loadl");
			Camera cam = Camera.main;
			if(!DOF) {
				cam.GetComponent<DepthOfField34>().enabled = false;
			}
			if(!BLOOM) {
				cam.GetComponent<BloomAndLensFlares>().enabled = false;
			}
			if(!NOISE) {
				cam.GetComponent<NoiseEffect>().enabled = false;
			}
			if(!SHAFTS) {
				cam.GetComponent<SunShafts>().enabled = false;
			}
			if(!SSAO) {
				cam.GetComponent<SSAOEffect>().enabled = false;
			}
			if(!COLORC) {
				cam.GetComponent<ColorCorrectionEffect>().enabled = false;
			}
			// Grayscale counts as on only at 2, so 0 or 1 disables it.
			if(EXTRAS_blackwhite != 2) {
				cam.GetComponent<GrayscaleEffect>().enabled = false;
			}
			
			// masterTextureLimit skips that many top mip levels: 0 keeps full size, 1 halves and 2
			// quarters each texture. Any other string leaves the current limit.
			if(textures == "high") {
				QualitySettings.masterTextureLimit = 0;
			} else if(textures == "medium") {
				QualitySettings.masterTextureLimit = 1;
			} else if(textures == "low") {
				QualitySettings.masterTextureLimit = 2;
			}
			
			// The HUD object is removed unless the extra is exactly 2.
			if(EXTRAS_hud != 2) {
				Destroy(GameObject.Find("extrasGUI"));
			}
		} 
		// Re-reads the prefs on returning to the menu, so the fields match what was last stored.
		if(Application.loadedLevelName == "SL_menu" && !firstVisit) {
			//reload graphics changes
			updateLocalVariables();
		}
    }
}
