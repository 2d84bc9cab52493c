/*
 * Fades this object's lens flare and toggles an optional Light based on the player's distance.
 */
using UnityEngine;

public class flaresDistanceCulling : MonoBehaviour
{
	private Transform playerTransform;
	private LensFlare lensEffect;
	private float maxBrightness;
	public float maxDistance = 50F;
	private Light light;

	void Start ()
	{
		playerTransform = SL_Player.instance.gameObject.transform;
		lensEffect = gameObject.GetComponent<LensFlare>();
		maxBrightness = lensEffect.brightness;
		light = gameObject.GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		float distance = (Vector3.Distance(gameObject.transform.position, playerTransform.position));
		
		if(distance < maxDistance)
		{
			if(light != null)
			{
				light.enabled = true;
			}
			
			// Brightness grows linearly as the player comes closer. With maxDistance 50 and
			// maxBrightness 2, a distance of 40 gives 10 × 2 × 0.05 = 1, and at 30 it reaches 2;
			// closer than that, the clamp below holds it at 2.
			lensEffect.brightness = (maxDistance - distance) * maxBrightness * 0.05F;
		}
		else
		{
			lensEffect.brightness = 0F;
			
			if(light != null)
			{
				light.enabled = false;
			}
		}
		
		if(lensEffect.brightness > maxBrightness)
		{
			lensEffect.brightness = maxBrightness;
		}
	}
}
