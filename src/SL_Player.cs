/*
 * Player singleton covering footsteps, the catch by a monster and the death camera. A trigger hit
 * from a visible slender collider, or from a ghost collider while ultra light is on, sets alive
 * false and destroys the listed components. FixedUpdate then turns the camera toward the catcher's
 * head and narrows the view, and countToEnd loads the menu after 8 seconds. After the game ends,
 * the camera turns toward endGameFlare instead. A position snapshot is refreshed every 30 seconds.
 */
using UnityEngine;
using System.Collections;

public class SL_Player : MonoBehaviour
{
	public static SL_Player instance;

	public characterMotor motor;
	public CharacterController controller;
	
	public Animation cameraAnimation;
	
	public AudioClip footstepDirt;
	private AudioClip baseFootsteps;
	public GameObject catchSound;
	public Component[] toDeactivateOnDeath;

	private bool shouldPlayFootstepSound = true;
	private int footstepsCounter = 10;

	private GameObject slendersHead;
	private GameObject cameraHolder;
	private Transform slenderTargeter;
	private Light slenderLight;
	
	private bool counting;

	public bool insideBuilding;

	public GameObject endGameFlare;

	public Vector3 positionRecord;

	public GameObject hands;

	void Start()
	{
		instance = this;

		baseFootsteps = footstepDirt;

		slendersHead = GameObject.Find("SLENDER").transform.Find("hipek/Armature/ROOT/tail1/tail2/neck/head").gameObject;
		
		cameraHolder = GameObject.Find("cameraHolder");
		
		slenderTargeter = gameObject.transform.Find("cameraHolder/slenderTargeter");
		
		slenderLight = GameObject.Find("SLENDER").GetComponentInChildren<Light>();

		positionRecord = transform.position;
		StartCoroutine(recordPosition());
	}
	

	void FixedUpdate()
	{
		// Each fixed step turns the camera a fraction toward the targeter, 0.16 of the way at a
		// 0.02 step. It also lowers the field of view by one degree, stopping at 20, and raises
		// the light intensity by one.
		if(SL_Game.instance.alive == false && SL_Game.instance.gameEnded == false)
		{
			slenderTargeter.LookAt(slendersHead.transform);

			var rotation = Quaternion.Lerp(Camera.main.transform.rotation, slenderTargeter.rotation, Time.fixedDeltaTime * 8.0F);
			Camera.main.transform.rotation = rotation;

			Camera.main.fieldOfView--;
			if(Camera.main.fieldOfView <= 20.0f) Camera.main.fieldOfView = 20.0f;

			slenderLight.intensity ++;

			// The counting flag makes sure countToEnd starts only once, even though this branch
			// runs every fixed step.
			if(!counting)
			{
				counting = true;
				StartCoroutine(countToEnd());
			}
		}
		else if(SL_Game.instance.alive == false && SL_Game.instance.gameEnded == true)
		{
			slenderTargeter.LookAt(endGameFlare.transform);
			
			var rotation = Quaternion.Lerp(Camera.main.transform.rotation, slenderTargeter.rotation, Time.fixedDeltaTime * 8.0F);
			Camera.main.transform.rotation = rotation;
		}
		
		
		//disable footstep spam, intervals required
		if(!shouldPlayFootstepSound){
			footstepsCounter--;
			// After each footstep, 10 fixed steps must pass before the next one can play, which is
			// 0.2 seconds at a 0.02 step.
			if (footstepsCounter <= 0) {
				shouldPlayFootstepSound = true;
				footstepsCounter = 10;
			}
		}
	}

	
	public void playFootstep()
	{
		if (shouldPlayFootstepSound) {
			shouldPlayFootstepSound = false;

			// The integer Random.Range(8,12) returns 8 to 11, so the pitch is 0.8, 0.9, 1.0 or
			// 1.1.
			var pitchoffset=Random.Range(8,12)*0.1f;
			if(SL_Game.instance.alive == true && controller.isGrounded)IE_SoundPlayer.instance.playSound(footstepDirt,0.9f,gameObject.transform,false,false,false,pitchoffset);
		}
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		// The catch only counts while the slender pawn's renderer is visible to some camera, so
		// touching it unseen does nothing.
		if(other.name == "slenderBodyCollider" && SL_slender.instance.pawn.renderer.isVisible)
		{
			
			catchSound.audio.Play();
			
			SL_Game.instance.alive = false;
			SL_flashLight.instance.turnOff();
			
			cameraHolder.animation.Stop();
			
			foreach(Component comp in toDeactivateOnDeath)
			{
				Destroy(comp);
			}
		}
		
		if(other.name == "ghostBodyCollider" && SL_ultraVision.instance.ultraLightOn)
		{
			
			catchSound.audio.Play();
			
			SL_Game.instance.alive = false;
			
			// Points slendersHead at the ghost's head so the death camera in FixedUpdate turns
			// toward the ghost instead.
			slendersHead = other.gameObject.transform.Find("hipek/Armature/ROOT/tail1/tail2/neck/head").gameObject;
			
			SL_flashLight.instance.turnOff();
			
			cameraHolder.animation.Stop();
			
			foreach(Component comp in toDeactivateOnDeath)
			{
				Destroy(comp);
			}
		}
		
	}
	
	public void hideHands()
	{
		hands.SetActiveRecursively(false);
	}

	public void showHands()
	{
		hands.SetActiveRecursively(true);
	}

	public void resetFootsteps()
	{
		footstepDirt = baseFootsteps;
	}

	IEnumerator recordPosition()
	{
		while(true)
		{
			yield return new WaitForSeconds(30);
	
			positionRecord = transform.position;

		}

	}

	IEnumerator countToEnd()
	{
		yield return new WaitForSeconds(8.0f);
		Application.LoadLevel("SL_menu");
	}

}
