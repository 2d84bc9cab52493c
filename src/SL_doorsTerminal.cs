/*
 * Opens a door from one of its trigger sides. Entering marks the door as openable and highlights
 * it, the interact key (inputs[7]) opens it when itemRequiredName is "null" or a matching item is
 * held, and leaving requests the close. While the player is inside, the other side's trigger is
 * switched off.
 */
using UnityEngine;

public class SL_doorsTerminal : MonoBehaviour
{
	public SL_doorsState doorsState;
	public GameObject doorAnimation;
	public AnimationClip openAnimation;

	public GameObject secondTrigger;
	public AudioClip openSound;
	public AudioClip closeSound;
	public AudioClip closedSound;

	public bool areFirstDoors;

	public string itemRequiredName = "null";

	void OnTriggerEnter(Collider other)
	{
		if(other.name=="PLAYER" && doorsState.opened == false)
		{
			secondTrigger.SetActiveRecursively(false);

			doorsState.canOpen = true;
			
			doorsState.highlightDoor();
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.name=="PLAYER")
		{
			doorsState.canOpen = false;
		}

		// Everything from here on runs for any collider leaving, not only PLAYER. It requests a
		// close if the door is open, re-enables the other trigger and clears the highlight.
		if(doorsState.opened)
		{
			doorsState.closingDoors = true;
		}

		secondTrigger.SetActiveRecursively(true);

		doorsState.dehighlightDoor();
	}

	void Update()
	{
		if(Input.GetKeyUp(SL_inputManager.instance.inputs[7].key) && doorsState.canOpen)
		{
			// The literal string "null" marks a door that needs no item. Any other value must
			// match the name of an item in SL_Game.itemsList.
			if(itemRequiredName == "null")
			{
				if(doorsState.opened == false)
				{

					IE_SoundPlayer.instance.playSound(openSound,0.9f, gameObject.transform,false,false,false,1.0f);

					doorsState.opened = true;

					// resetAnims stops a pending close and turns playback forward before the open
					// clip plays. Clearing closingDoors stops SL_doorsState.Update from starting a
					// close on this same frame.
					doorsState.resetAnims();

					doorAnimation.animation.clip = openAnimation;
					doorAnimation.animation.Play();

					doorsState.closingDoors = false;

				}
			}
			else
			{
				
				bool isOk = false;
				
				foreach (item it in SL_Game.instance.itemsList) 
				{
					if(it.name == itemRequiredName)
					{
						isOk=true;
						break;
					}
				}
				
				if(isOk==true)
				{
					if(doorsState.opened == false)
					{
						IE_SoundPlayer.instance.playSound(openSound,0.9f, gameObject.transform,false,false,false,1.0f);
						
						doorsState.opened = true;
						
						doorsState.resetAnims();
						
						doorAnimation.animation.clip = openAnimation;
						doorAnimation.animation.Play();

						doorsState.closingDoors = false;
					}
				}
				else
				{
					if(closedSound != null)
					{
						IE_SoundPlayer.instance.playSound(closedSound,0.9f, gameObject.transform,false,false,false,1.0f);
					}

					if(areFirstDoors == false)
					{
						SL_GUI.instance.printTitle("Locked...", 4);
					}
					else
					{
						SL_GUI.instance.printCharacter("\"I should inspect the car before entering this place...\"", 6);
					}
				}
				
			}

		}

	}


}
