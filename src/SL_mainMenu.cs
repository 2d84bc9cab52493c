/*
 * Sets up the menu scene. On start it switches the music player to set 0, turns it on, frees and
 * shows the cursor and restores normal time. Each frame it applies the saved master volume to all
 * audio.
 */
using UnityEngine;

public class SL_mainMenu : MonoBehaviour 
{
	public Texture2D tex_newGame;
	public Texture2D tex_Extras;
	public Texture2D tex_Options;
	public Texture2D tex_Credits;
	public Texture2D tex_Leave;
	public GUISkin skin;
	
	private string dofButton;
	private string bloomButton;
	private string noiseButton;
	private string ssaoButton;
	private string shaftsButton;
	
	private string colorcButton;
	
	private int currMenu = 0;
	
	public GameObject menuImpact;
	
	private Vector2 scrollPosition;
	
	private int currPhoto = 0;
	
	public GameObject photoSound;
	
	private int latestMenu;
	
	void Start () 
	{
		MADmusicPlayer.Instance.changeSet(0);
		MADmusicPlayer.Instance.turnOn();
		
		Screen.lockCursor = false;
		Screen.showCursor = true;
		// Menu animations and timed coroutines then run at normal speed whatever time scale the
		// previous scene left.
		Time.timeScale = 1;
	}
	
	void Update () 
	{
		AudioListener.volume = SL_master.instance.VOLUME;
	}
}
