/*
 * When this character controller bumps a non-kinematic rigidbody, sets the body's velocity to the
 * horizontal part of the move direction times pushPower.
 */
using UnityEngine;
[System.Serializable]
//Used to push objects

public class Push : MonoBehaviour {
	
	public float pushPower = 2.0f;

	
	public void OnControllerColliderHit (ControllerColliderHit hit) { 
		var body = hit.collider.attachedRigidbody as Rigidbody;
		
		if (body == null || body.isKinematic) {
			return; 
		} 
		
		// Dont push objects below us
		
		if (hit.moveDirection.y < -0.3f) {
			return; 
		} 
		
		Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z); 
		body.velocity = pushDir * pushPower;
		
		
	}}
