/*
 * Holds a door's open state and rim highlight, and closes the door three seconds after a terminal
 * sets closingDoors. Closing reverses the open animation, and Update clamps every animation state
 * between 0 and 1 so the door rests at either end.
 */
using UnityEngine;
using System.Collections;

public class SL_doorsState : MonoBehaviour
{

	public bool opened = false;
	public bool canOpen = false;
	public bool closingDoors = false;

	private AudioClip sound;

	public Renderer[] renderers; //colored ones
	private Color normalColor = new Color(0.0f,0.15f,0.15f,0.0f);
	private Color highlightColor = new Color(0.0f,0.3f,0.3f,0.0f);

	void Awake()
	{

		foreach(Renderer rend in renderers)
		{
			foreach(Material mat in rend.materials)
			{
				mat.SetColor("_RimColor",normalColor);
			}
		}

	}

	void Start()
	{
		// Takes the close sound from the doorTrigger_A child's terminal, so that child must exist
		// and carry SL_doorsTerminal.
		sound = gameObject.transform.Find("doorTrigger_A").GetComponent<SL_doorsTerminal>().closeSound;
	}

	void Update()
	{
		// Because closingDoors is consumed here, a single request starts countToClose once and
		// marks the door as not opened right away.
		if(closingDoors)
		{
			StartCoroutine("countToClose");
			opened = false;
			closingDoors = false;
		}

		// Clamping normalizedTime holds a reversed clip at its closed pose, and a finished open
		// clip at its open pose, instead of letting either run past its end.
		foreach(AnimationState animstate in gameObject.animation)
		{
			if(animstate.normalizedTime <= 0.0f)
				animstate.normalizedTime = 0.0f;
			if(animstate.normalizedTime >= 1.0f)
				animstate.normalizedTime = 1.0f;
		}
	}

	IEnumerator countToClose()
	{
		yield return new WaitForSeconds(3.0f);

		if(sound != null)
		{
			IE_SoundPlayer.instance.playSound(sound,0.9f, gameObject.transform,false,false,false,1.0f);
		}

		foreach(AnimationState animstate in gameObject.animation)
		{
			// Negative speed plays the open clip backwards to close the door; resetAnims puts it
			// back to forward and stops a close that is still waiting.
			animstate.speed = -1.0f;
		}
	}

	public void resetAnims()
	{
		StopCoroutine("countToClose");
		foreach(AnimationState animstate in gameObject.animation)
		{
			animstate.speed = 1.0f;
		}
	}

	public void highlightDoor()
	{
		Debug.Log("ddd");

		foreach(Renderer rend in renderers)
		{
			foreach(Material mat in rend.materials)
			{
				Debug.Log(mat.name);
				mat.SetColor("_RimColor",highlightColor);
			}
		}
	}


	public void dehighlightDoor()
	{
		Debug.Log("ddd2");

		foreach(Renderer rend in renderers)
		{
			foreach(Material mat in rend.materials)
			{
				mat.SetColor("_RimColor",normalColor);
			}
		}
	}
}
