using UnityEngine;

/// <summary>
/// Moves the player's CharacterController along inputMoveDirection, which fpsInputController sets
/// each frame, and asks for footsteps while it moves.
/// </summary>
public class characterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection = Vector3.zero;
	private float speed = 3.0f;

	private CharacterController controller;

	void Awake()
	{
		controller = GetComponent<CharacterController>();
	}

	void Update()
	{
		Vector3 motion = inputMoveDirection * speed * Time.deltaTime;
		if(motion != Vector3.zero)
		{
			controller.Move(motion);
			SL_Player.instance.playFootstep();
		}
	}
}
