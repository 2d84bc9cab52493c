/*
 * Kills the player when an object named PLAYER enters this trigger: it plays a sound, fades to
 * black and shows a title, then returns to the menu after 10 scaled seconds.
 */
using UnityEngine;
using System.Collections;

public class SL_deathTrigger : MonoBehaviour
{
	public AudioClip dieFX;

	void OnTriggerEnter(Collider other)
	{
		if(other.name=="PLAYER")
		{

			IE_SoundPlayer.instance.playSound(dieFX,1.0f, SL_Player.instance.gameObject.transform,false,false,false,1.0f);

			SL_Game.instance.alive = false;
			SL_GUI.instance.fadeBlack();
			SL_GUI.instance.printTitle("You fell to deatH", 10);
			StartCoroutine(backToMenu());
			
		}
	}
	
	IEnumerator backToMenu()
	{
		
		SL_GUI.instance.fadingBlack = true;
		
		yield return new WaitForSeconds(10);
		
		Application.LoadLevel("SL_menu");
	}
	
	void OnDrawGizmos()
	{
	}
}
