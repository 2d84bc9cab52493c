using UnityEngine;

/// <summary>
/// Mouse look: with turn set it turns the object with "Mouse X"; otherwise it tilts the object with
/// "Mouse Y", clamped, and inverted while the invert option is on.
/// </summary>
public class MouseLook : MonoBehaviour
{
	public bool turn = true;
	private float sensitivity = 5.0f;
	private float minimumY = -60.0f;
	private float maximumY = 60.0f;

	private float angle;

	void Update()
	{
		if(turn)
		{
			angle += Input.GetAxis("Mouse X") * sensitivity;
			transform.localRotation = Quaternion.Euler(0, angle, 0);
		}
		else
		{
			float delta = Input.GetAxis("Mouse Y") * sensitivity;
			if(SL_inputManager.instance.invertMouse) delta = -delta;

			angle = Mathf.Clamp(angle + delta, minimumY, maximumY);
			transform.localRotation = Quaternion.Euler(-angle, 0, 0);
		}
	}
}
