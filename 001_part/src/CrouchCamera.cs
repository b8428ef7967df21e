using UnityEngine;

/// <summary>
/// Keeps the camera near the top of the player's controller, so it drops when the controller
/// takes the crouched shape.
/// </summary>
public class CrouchCamera : MonoBehaviour {

	void Update () {
		CharacterController controller = transform.parent.GetComponent<CharacterController>();
		transform.localPosition = new Vector3(transform.localPosition.x, controller.center.y + controller.height / 2 - 0.2f, transform.localPosition.z);
	}
}
