/*
 * Lets the player open and close a book of collected pages with a bound key once the book is
 * available, playing a sound, toggling a spotlight and hiding the hands while it is open. The
 * "close" clip is driven both ways by the sign of its speed and held inside 0..1. While the book
 * is open, the mouse wheel pages through SL_Game's page textures.
 */
using UnityEngine;

public class SL_fileBook : MonoBehaviour 
{	
	public static SL_fileBook instance;
	
	public bool opened = false;
	public bool bookAvailable = false;
	public AudioClip openSound;
	public AudioClip closeSound;
	
	public Light bookSpotLight;
	
	void Start () 
	{
		instance = this;
		// Starting at the end of the "close" clip shows the book closed when the scene loads.
		animation["close"].normalizedTime = 1;
		if(SL_saveStateManager.instance.loadedGame)
		{
			bookAvailable = true;
		}
	}
	
	void Update () 
	{
		if(bookAvailable)
		{
			if(Input.GetKeyUp(SL_inputManager.instance.inputs[8].key))
			{
				if(opened)
				{
					IE_SoundPlayer.instance.playSound(closeSound,1,this.gameObject.transform,false,false,false,1);
					bookSpotLight.enabled = false;
					SL_Player.instance.showHands();
				}
				else
				{
					IE_SoundPlayer.instance.playSound(openSound,1,this.gameObject.transform,false,false,false,1);
					bookSpotLight.enabled = true;
					SL_Player.instance.hideHands();
				}
				opened = !opened;
				// Each open or close resets the page index to the newest available page.
				SL_Game.instance.currentPage = SL_Game.instance.availablePages;
			}
		
			if(!opened)
			{
				// A positive speed plays "close" forward toward 1, and a negative speed rewinds it
				// toward 0 to open. The clamps below pin normalizedTime at the ends so the clip
				// neither overruns nor wraps.
				animation["close"].speed = 3;
			}
			else
			{
				animation["close"].speed = -3;
				if(Input.GetAxis("Mouse ScrollWheel") != 0)
				{
					if(Input.GetAxis("Mouse ScrollWheel") > 0)
					{
						SL_Game.instance.currentPage += 1;
					}
					if(Input.GetAxis("Mouse ScrollWheel") < 0)
					{
						SL_Game.instance.currentPage -= 1;	
					}
					// Clamping after the step means a wheel tick past either end leaves
					// currentPage at 0 or availablePages. The texture lookup below then stays in
					// range as long as pagesTextures has availablePages+1 entries.
					if(SL_Game.instance.currentPage < 0)
					{
						SL_Game.instance.currentPage = 0;	
					}
					if(SL_Game.instance.currentPage > SL_Game.instance.availablePages)
					{
						SL_Game.instance.currentPage = SL_Game.instance.availablePages;	
					}
					SL_Game.instance.bookPageMaterial.mainTexture = SL_Game.instance.pagesTextures[SL_Game.instance.currentPage];
				}
			}
			if (animation["close"].normalizedTime <= 0)
			 {
			  animation["close"].normalizedTime = 0;
			 }
			 if (animation["close"].normalizedTime >= 1)
			 {
			   animation["close"].normalizedTime = 1;
			 }
		}
	}
}
