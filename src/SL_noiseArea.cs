/*
 * While the player is within distance of this object, sets the camera's grain and distortion
 * strength from that distance. When checkUltralight is true, this happens only while the ultra
 * light is on.
 */
using UnityEngine;

public class SL_noiseArea : MonoBehaviour {

	public float distance = 10f;
	
	private DistortionAndNoise noise;
	
	private GameObject playerObject;
	
	public bool checkUltralight = true;
	
	void Start() {
		playerObject = GameObject.Find("PLAYER");
		noise = Camera.main.GetComponent<DistortionAndNoise>();
	}
	
	void LateUpdate() {
		if(checkUltralight) {
			if(SL_ultraVision.instance.ultraLightOn) {
				float dist = Vector3.Distance(gameObject.transform.position, playerObject.transform.position);
				if(dist < distance) {
					// The factor falls 0.1 per unit: at 5 units it is 1.0, giving grain 1.7 and
					// distortion 0.05; at 10 it is 0.5. Outside the range nothing is written, so
					// the last values remain.
					noise.grainIntensityMax = (1.5f-(dist*0.1f))*1.7f;
					noise.distortionAmplitudeScale = (1.5f-(dist*0.1f))*0.05f;
				}
				
			}
		} else {
			float dist = Vector3.Distance(gameObject.transform.position, playerObject.transform.position);
			if(dist < distance) {
				noise.grainIntensityMax = (1.5f-(dist*0.1f))*1.7f;
				noise.distortionAmplitudeScale = (1.5f-(dist*0.1f))*0.05f;
			}
		}
	}
	
}
