/*
 * Destroys its object on Awake when the difficulty string stored under "DFCT" is "hard".
 */
using UnityEngine;

public class destroyOnParanormal : MonoBehaviour
{
	void Awake()
	{
		if(PlayerPrefs.GetString("DFCT") == "hard")
		{
			Destroy(gameObject);
		}
	}
}
