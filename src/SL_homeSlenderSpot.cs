/*
 * Its gizmo hook is empty, so the component draws nothing in the editor.
 */
using UnityEngine;

public class SL_homeSlenderSpot : MonoBehaviour 
{
	void OnDrawGizmos () 
	{
	}
}
