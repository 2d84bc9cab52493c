/*
 * Draws the pause menu with immediate-mode GUI while the game is paused. A normal pause offers
 * resume, giving up to the menu, and quitting. A pause with savingGame set offers resume or saving
 * instead. Saving unpauses, broadcasts the save, shows a title and clears the flag.
 */
using UnityEngine;

public class SL_ingameGUI : MonoBehaviour 
{
	public GUISkin skin;
	
	void OnGUI()
	{
		GUI.skin = skin;
		
		if(SL_Game.instance.pause && !SL_saveStateManager.instance.savingGame)
		{
			// The area spans the whole screen, and flexible space on all four sides centres the
			// single row of buttons.
			GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			if(GUILayout.Button("Resume"))
			{
				SL_Game.instance.unpauseGame();
			}
			GUILayout.Space(100);
			if(GUILayout.Button("GiveUp"))
			{
				Application.LoadLevel("SL_menu");
			}
			GUILayout.Space(50);
			if(GUILayout.Button("(SYSTEM)"))
			{
				Application.Quit();
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
		else if(SL_Game.instance.pause && SL_saveStateManager.instance.savingGame)
		{
			GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			if(GUILayout.Button("Resume"))
			{
				SL_Game.instance.unpauseGame();
			}
			GUILayout.Space(100);
			if(GUILayout.Button("Save Game"))
			{
				SL_Game.instance.unpauseGame();
				SL_gameplayMaster.instance.shoutSaveGame();
				SL_GUI.instance.printTitle("GAME SAVED");
				// Clearing the flag makes later pauses show the normal menu until savingGame is
				// set again.
				SL_saveStateManager.instance.savingGame = false;
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}
}
