using UnityEngine;

/// <summary>
/// Moves the character controller by the "Horizontal" and "Vertical" axes, within the speed caps
/// that the movement scripts set, and jumps on "Jump". grounded is false while in the air.
/// </summary>
public class CharacterMotor : MonoBehaviour {

	[System.Serializable]
	public class CharacterMotorMovement {
		public float maxForwardSpeed = 7f;
		public float maxSidewaysSpeed = 7f;
		public float maxBackwardsSpeed = 7f;
	}

	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public bool grounded = true;
	public float jumpSpeed = 4.5f;
	public float gravity = 10f;
	float verticalSpeed;
	float groundY;

	void Update () {
		float h = Input.GetAxis("Horizontal");
		float v = Input.GetAxis("Vertical");
		if(grounded && Input.GetButton("Jump"))
		{
			grounded = false;
			verticalSpeed = jumpSpeed;
			groundY = transform.position.y;
		}
		Vector3 velocity = transform.rotation * new Vector3(h * movement.maxSidewaysSpeed, 0, v * (v > 0 ? movement.maxForwardSpeed : movement.maxBackwardsSpeed));
		if(!grounded)
		{
			verticalSpeed -= gravity * Time.deltaTime;
			velocity.y = verticalSpeed;
		}
		GetComponent<CharacterController>().Move(velocity * Time.deltaTime);
		// Lands back on the height the jump started from.
		if(!grounded && verticalSpeed < 0 && transform.position.y <= groundY)
		{
			transform.position = new Vector3(transform.position.x, groundY, transform.position.z);
			grounded = true;
		}
	}
}
