using UnityEngine;

/// <summary>
/// The level's weather, which each page raises or lowers by its weatherMod; it is lightning's blend
/// from the evening to the night colour.
/// </summary>
public class SL_weatherMaster : MonoBehaviour
{
	public static SL_weatherMaster instance;

	public float weather;

	void Start()
	{
		instance = this;
	}

	void Update()
	{
		lightning.instance.weatherMultiplier = weather;
	}
}
