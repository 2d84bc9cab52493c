/*
 * Flickers the attached light by adding a random 0 to 0.14 to its intensity each late update, but
 * only while the intensity is at least 0.1.
 */
using UnityEngine;

public class SL_lightBlinker : MonoBehaviour 
{
	private Light _light;
	
	void Start () 
	{
		_light = this.gameObject.GetComponent<Light>();
	}
	
	void LateUpdate () 
	{
		if(_light.intensity >= 0.1f)
		{
			_light.intensity += Random.Range(0,15) * 0.01f;
		}
	}
}
