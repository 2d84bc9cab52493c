/*
 * Keeps exactly one of its goal objects and destroys the rest. In a new game the survivor is
 * picked at random; in a loaded game it is the saved index. saveGame stores that index under the
 * difficulty plus this object's name.
 */
using UnityEngine;

public class SL_goalRandom : MonoBehaviour 
{
	public GameObject[] goals;
	private int random;
	
	void Start () 
	{
		if(!SL_saveStateManager.instance.loadedGame)
		{
			// The integer overload excludes the maximum, so random is a valid index from 0 to
			// goals.Length-1.
			random = Random.Range(0,goals.Length);
			for(int i = 0;i < goals.Length;i++)
			{
				if(i != random)
				{
					Destroy(goals[i].gameObject);
				}
			}
		}
		else
		{
			random = SL_saveStateManager.instance.loadIntegerVariable(PlayerPrefs.GetString("DFCT") + "_" + this.gameObject.name);
			for(int i = 0;i < goals.Length;i++)
			{
				if(i != random)
				{
					Destroy(goals[i].gameObject);
				}
			}	
		}
	}
	
	public void saveGame()
	{
		SL_saveStateManager.instance.storeVariable(PlayerPrefs.GetString("DFCT") + "_" + this.gameObject.name,random);
	}
}
