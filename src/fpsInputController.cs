/*
 * Turns held movement keys into a world-space move direction for the required characterMotor each
 * frame.
 */
using UnityEngine;

[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(characterMotor))]

public class fpsInputController : MonoBehaviour
{
	private characterMotor motor;
	private float verticalVelocity = 0F;
	private float horizontalVelocity = 0F;
	
	void Awake ()
	{
		motor = GetComponent<characterMotor>();
	}

	void Update ()
	{	
		// Get Input
		if(Input.GetKey(SL_inputManager.instance.inputs[0].key))
		{
			verticalVelocity = verticalVelocity + 1F;
			
			if(verticalVelocity > 1F)
			{
				verticalVelocity = 1F;
			}
		}
		else if(Input.GetKey(SL_inputManager.instance.inputs[1].key))
		{
			verticalVelocity = verticalVelocity - 1F;
			
			if(verticalVelocity < -1F)
			{
				verticalVelocity = -1F;
			}
		}
		else
		{
			verticalVelocity = 0F;
		}
		
		
		// Right (index 3) is checked before left (index 2), with the same one-frame pass through 0
		// on reversal.
		if(Input.GetKey(SL_inputManager.instance.inputs[3].key))
		{
			horizontalVelocity = horizontalVelocity + 1F;
			
			if(horizontalVelocity > 1F)
			{
				horizontalVelocity = 1F;
			}
		}
		else if(Input.GetKey(SL_inputManager.instance.inputs[2].key))
		{
			horizontalVelocity = horizontalVelocity - 1F;
			
			if(horizontalVelocity < -1F)
			{
				horizontalVelocity = -1F;
			}
		}
		else
		{
			horizontalVelocity = 0F;
		}
		
		
		Vector3 velocity = new Vector3(horizontalVelocity, 0, verticalVelocity);
		
		if (velocity != Vector3.zero)
		{
			// Movement
			float magnitude = velocity.magnitude;
			velocity /= magnitude;
			magnitude = Mathf.Min(1, magnitude);
			magnitude *= magnitude;
			velocity *= magnitude;
		}
		
		// Rotating by the object's rotation turns local key directions into world space, so
		// forward follows the way the character faces.
		motor.inputMoveDirection = transform.rotation * velocity;
	}
}
