/*
 * Sets the shadow type of the light on this object from SL_master's shadows setting.
 */
using UnityEngine;

public class SL_qualitySetup : MonoBehaviour {
	
	public bool light = true;
	
	void Start() {
		// Needs SL_master.instance to be set already. Strings other than soft, hard or none leave
		// the light's shadow type as it was.
		if(light) {
			Light m_light = gameObject.GetComponent<Light>();
			if(m_light != null) {
				//set shadow strenght
				if(SL_master.instance.shadows == "soft") {
					m_light.shadows = LightShadows.Soft;
				} else if(SL_master.instance.shadows == "hard") {
					m_light.shadows = LightShadows.Hard;
				} if(SL_master.instance.shadows == "none") {
					m_light.shadows = LightShadows.None;
				}
			}
		}
	}
}
