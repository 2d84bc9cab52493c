using UnityEngine;
using System.Collections;

/// <summary>
/// The stalker. His pawn is drawn only while he haunts; pages raise his aggression, which decides how
/// often the lottery makes him haunt. The catch itself is SL_Player's.
/// </summary>
public class SL_slender : MonoBehaviour
{
	public static SL_slender instance;

	public GameObject pawn;

	public int agro;
	public bool slenderActive = true;

	/// <summary>
	/// Seconds between two draws of the lottery, and how long a haunt lasts.
	/// </summary>
	private float lotteryDelay = 5.0f;
	private float hauntTime = 3.0f;

	private bool chasing;

	void Start()
	{
		instance = this;
		pawn.renderer.enabled = false;
	}

	/// <summary>
	/// Every few seconds draws a number under 100 and haunts when it is below agro.
	/// </summary>
	public IEnumerator hauntLottery()
	{
		while(true)
		{
			yield return new WaitForSeconds(lotteryDelay);

			if(Random.Range(0, 100) < agro) haunt();
		}
	}

	/// <summary>
	/// Appears where the player stood at the last position snapshot, then goes home again; not once
	/// the player is dead.
	/// </summary>
	public void haunt()
	{
		if(!slenderActive || chasing || !SL_Game.instance.alive) return;

		transform.position = SL_Player.instance.positionRecord;
		pawn.renderer.enabled = true;

		StopCoroutine("goHome");
		StartCoroutine("goHome");
	}

	/// <summary>
	/// "FACE" puts him right in front of the player, facing him, and he stays.
	/// </summary>
	public void haunt(string mode)
	{
		if(mode == "FACE" && slenderActive)
		{
			Transform player = SL_Player.instance.transform;
			transform.position = player.position + player.forward * 1.5f;
			transform.LookAt(player);
			pawn.renderer.enabled = true;
			chasing = true;

			StopCoroutine("goHome");
		}
	}

	IEnumerator goHome()
	{
		yield return new WaitForSeconds(hauntTime);
		// A caught player's death camera keeps looking at him.
		if(!SL_Game.instance.alive) yield break;

		pawn.renderer.enabled = false;

		Object[] spots = FindObjectsOfType(typeof(SL_homeSlenderSpot));
		transform.position = ((SL_homeSlenderSpot)spots[Random.Range(0, spots.Length)]).transform.position;
	}
}
