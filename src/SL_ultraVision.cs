using UnityEngine;

/// <summary>
/// The player's ultra light, switched by binding 6. While it is on, ghosts can catch the player,
/// noise areas work and the flashlight key does nothing.
/// </summary>
public class SL_ultraVision : MonoBehaviour
{
	public static SL_ultraVision instance;

	public bool ultraLightOn;

	void Start()
	{
		instance = this;
	}

	void Update()
	{
		if(Input.GetKeyUp(SL_inputManager.instance.inputs[6].key))
		{
			ultraLightOn = !ultraLightOn;
			light.enabled = ultraLightOn;
		}
	}
}
