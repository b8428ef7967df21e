using UnityEngine;

/// <summary>
/// Hashes of the animator parameters that DoneAnimatorSetup sets.
/// </summary>
public class DoneHashIDs : MonoBehaviour {

	public int speedFloat;
	public int angularSpeedFloat;

	void Awake () {
		speedFloat = Animator.StringToHash("Speed");
		angularSpeedFloat = Animator.StringToHash("AngularSpeed");
	}
}
