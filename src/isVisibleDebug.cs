/*
 * Logs a running count on each frame its renderer is reported visible.
 */
using UnityEngine;

public class isVisibleDebug : MonoBehaviour
{
	private int i;
	void Update()
	{
		if(renderer.isVisible)
		{
			i = i + 1;
			Debug.Log("Im visible" + i);
		}
	}
}
