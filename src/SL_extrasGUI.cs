/*
 * Each frame rebuilds the HUD line from the shared game clock and pause state. It also picks one
 * of five battery textures from the flashlight's current energy.
 */
using UnityEngine;

public class SL_extrasGUI : MonoBehaviour
{
	public TextMesh timer;
	
	public Texture2D[] batteryAtlas;
	public Renderer batteryRenderer;

	// Update is called once per frame
	void Update () 
	{
		timer.text = SL_Game.instance.minutesPlayed+":"+SL_Game.instance.actualSeconds+" ";
		if(SL_Game.instance.pause)
		{
			timer.text += "[Paused] < >";
		}
		else if(!SL_Game.instance.pause)
		{
			timer.text += "[Playing] "+SL_Game.instance.znaczki;
		}
		// Thresholds are checked from highest to lowest. For example, energy 2500 fails the >4000
		// and >3000 tests, passes >1000 and shows batteryAtlas[2]. Energy of 500 or less shows
		// index 4, so the atlas needs at least five textures.
		if(SL_flashLight.instance.energy>4000)
		{
			batteryRenderer.material.mainTexture = batteryAtlas[0];
		}
		else if(SL_flashLight.instance.energy>3000)
		{
			batteryRenderer.material.mainTexture = batteryAtlas[1];
		}
		else if(SL_flashLight.instance.energy>1000)
		{
			batteryRenderer.material.mainTexture = batteryAtlas[2];
		}
		else if(SL_flashLight.instance.energy>500)
		{
			batteryRenderer.material.mainTexture = batteryAtlas[3];
		}
		else
		{
			batteryRenderer.material.mainTexture = batteryAtlas[4];
		}
	}
}
