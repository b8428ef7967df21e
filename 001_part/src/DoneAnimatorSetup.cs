/*
 * Wraps an Animator and the IDs held in hash so callers pass a speed and turn angle each frame as
 * damped animator parameters.
 */
using UnityEngine;

public class DoneAnimatorSetup{

	Animator				anim;
	DoneHashIDs				hash;
	public float speedDampTime = 0.1f;
	public float angularSpeedDampTime = 0.7f;
	public float angleResponseTime = 0.6f;
	// Use this for initialization
	public DoneAnimatorSetup (Animator animator, DoneHashIDs hashIDs) {

		anim = animator;
		hash = hashIDs;
	}
	
	public void Setup (float speed, float angle) {

		// For example, an angle of 0.3 divided by 0.6 gives 0.5.
		float angularSpeed = angle / angleResponseTime; 
		anim.SetFloat(hash.speedFloat, speed, speedDampTime, Time.deltaTime);	
		anim.SetFloat(hash.angularSpeedFloat, angularSpeed, angularSpeedDampTime, Time.deltaTime);	

	}
}
