/*
 * Drives a menu tab that behaves like a radio button. Clicking it marks it active and clears every
 * button in otherButtons. Each frame, an active or hovered tab sits at its base position in its
 * original color, while the rest shift back and turn grey. Only the active tab's page object is
 * shown. All of this pauses while the input manager is binding a key.
 */
using UnityEngine;

public class SL_menu3Dbutton : MonoBehaviour {
	
	public bool active;
	public bool hover;
	
	private Vector3 basePosition;
	
	private BoxCollider collider;
	private Vector3 colliderBaseScale;
	private Vector3 colliderNonbaseScale;
	
	private TextMesh text;
	private Color baseColor;
	
	private Color greyColor = new Color(0.4f,0.4f,0.4f,1f);
	
	public GameObject paperAudio;
	public GameObject hoverAudio;
	
	public SL_menu3Dbutton[] otherButtons;
	
	public GameObject pageObject;
	
	void Start () {
		basePosition = gameObject.transform.localPosition;
		text = gameObject.GetComponentInChildren<TextMesh>();
		baseColor = text.renderer.material.color;
		
		collider = gameObject.GetComponent<BoxCollider>();
		colliderBaseScale = collider.size;
		colliderNonbaseScale = colliderBaseScale;
		// The hover collider is three times as wide on X, so the hover state holds over a larger
		// area until the mouse leaves.
		colliderNonbaseScale.x = colliderNonbaseScale.x*3f;
	}
	
	void Update() {
		
		if(!SL_inputManager.instance.bindingKey) {
			if(active || hover) {
				gameObject.transform.localPosition = basePosition;
				text.renderer.material.color = baseColor;
			} else {
				// Idle tabs slide 0.1 units against the object's right axis.
				gameObject.transform.localPosition = basePosition - gameObject.transform.right*0.1f;
				text.renderer.material.color = greyColor;
			}
			
			// Only flips the page when its state differs, so SetActiveRecursively is not called
			// every frame.
			if(active && !pageObject.active) {
				pageObject.SetActiveRecursively(true);
			} if(!active && pageObject.active) {
				pageObject.SetActiveRecursively(false);
			}
		}
	}
	
	void OnMouseOver () {
		hover = true;
		collider.size = colliderNonbaseScale;
	}
	
	void OnMouseEnter () {
		if(!SL_inputManager.instance.bindingKey) hoverAudio.audio.Play();
	}	
	
	void OnMouseExit () {
		hover = false;
		collider.size = colliderBaseScale;
		
		if(!SL_inputManager.instance.bindingKey) hoverAudio.audio.Play();
	}
	
	void OnMouseDown () {
		
		if(!SL_inputManager.instance.bindingKey) {
			active = true;
			paperAudio.audio.Play();
		
			// If otherButtons contains this button, it clears itself and ends inactive.
			foreach(SL_menu3Dbutton button in otherButtons) {
				button.active = false;
			}
		}
	}
	
	
	
	
}
