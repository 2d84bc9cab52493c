/*
 * Plays the intro by blending a fade plane's colour toward inColor while fading and toward
 * outColor otherwise. After eight seconds it loads the gameplay scene.
 */
using UnityEngine;
using System.Collections;

public class SL_intro : MonoBehaviour 
{
	public Renderer fadePlane;
	public Color inColor;
	public Color outColor;
	
	public bool fading = true;

	IEnumerator Start () 
	{
		yield return new WaitForSeconds(4.0f);
		
		fading = true;
		
		yield return new WaitForSeconds(4.0f);
		
		
		Application.LoadLevel("slender_clone");
	}
	
	void Update () 
	{
		if(fading)
		{
			// Each frame the colour closes a deltaTime-sized share of the remaining gap, so the
			// fade eases out rather than ending at a fixed moment.
			fadePlane.material.color = Color.Lerp(fadePlane.material.color,inColor,Time.deltaTime * 1);
		}
		else
		{
			fadePlane.material.color = Color.Lerp(fadePlane.material.color,outColor,Time.deltaTime * 1);
		}
	}
}
