/*
 * Each frame, sets the player's capsule collider and character controller to a standing shape
 * (height 2, centre at the origin) or a crouched shape (height 1.4, centre lowered 0.3). The
 * crouched shape is used while the Crouch button is held or while inVent is set. Entering a
 * trigger tagged Vent sets inVent, and one tagged StandUp or StandUp2 clears it. When the Movement
 * component on the object named "First Person Horror" has noMove set, the standing shape is forced
 * whatever the input.
 */
using UnityEngine;
[System.Serializable]
public class Crouch : MonoBehaviour
{
	public new CharacterController controller;
	/// <summary>
	/// Set by trigger entry and not by overlap, so it stays set after leaving a Vent trigger until
	/// a StandUp or StandUp2 trigger is entered.
	/// </summary>
	public bool inVent;
	public new virtual void Start()
	{
		// This local shadows the field, so Start leaves the controller field unassigned; only Main
		// writes it.
		CharacterController controller;
		controller = (CharacterController) GetComponent(typeof(CharacterController));
		controller.height = 2f;
		controller.center = new Vector3((float) 0, (float) 0, (float) 0);
	}
	public new virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Vent" )
			inVent = true;
		else if (other.gameObject.tag == "StandUp" || other.gameObject.tag == "StandUp2")
			inVent = false;
	}
	public new virtual void Update()
	{
		bool alwaysTrue = true;
		CapsuleCollider capsuleCollider;
		capsuleCollider = GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
		CharacterController controller;
		controller = (CharacterController) GetComponent(typeof(CharacterController));
		var objectinstance = GameObject.Find("First Person Horror");
		Movement script;
		script = (Movement) objectinstance.GetComponent(typeof(Movement));
		if (script!=null) {
			if (!script.noMove) {
				if (Input.GetButton("Crouch")) {
					// The crouched numbers keep the feet in place: the bottom is at -0.3 - 1.4/2 =
					// -1.0, the same as the standing bottom at 0 - 2/2 = -1.0.
					capsuleCollider.height = 1.4f;
					capsuleCollider.center = new Vector3((float) 0f, (float) -0.3f, (float) 0f);
					controller.height = 1.4f;
					controller.center = new Vector3((float) 0f, (float) -0.3f, (float) 0f);
				}
				else if (inVent == alwaysTrue) {
					// Inside a vent the crouched shape holds even with the button released.
					capsuleCollider.height = 1.4f;
					capsuleCollider.center = new Vector3((float) 0f, (float) -0.3f, (float) 0f);
					controller.height = 1.4f;
					controller.center = new Vector3((float) 0f, (float) -0.3f, (float) 0f);
				}
				else if (!inVent) {
					capsuleCollider.height = 2f;
					capsuleCollider.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
					controller.height = 2f;
					controller.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
				}
				else {
					capsuleCollider.height = 2f;
					capsuleCollider.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
					controller.height = 2f;
					controller.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
				}
			}
			else {
				// While noMove is set, the player stands whatever the button or vent state.
				capsuleCollider.height = 2f;
				capsuleCollider.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
				controller.height = 2f;
				controller.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
			}
		}
		else if (Input.GetButton("Crouch")) {
			capsuleCollider.height = 1.4f;
			capsuleCollider.center = new Vector3((float) 0f, (float) -0.3f, (float) 0f);
			controller.height = 1.4f;
			controller.center = new Vector3((float) 0f, (float) -0.3f, (float) 0f);
		}
		else if (inVent == alwaysTrue) {
			capsuleCollider.height = 1.4f;
			capsuleCollider.center = new Vector3((float) 0f, (float) -0.3f, (float) 0f);
			controller.height = 1.4f;
			controller.center = new Vector3((float) 0f, (float) -0.3f, (float) 0f);
		}
		else if (!inVent) {
			capsuleCollider.height = 2f;
			capsuleCollider.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
			controller.height = 2f;
			controller.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
		}
		else {
			capsuleCollider.height = 2f;
			capsuleCollider.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
			controller.height = 2f;
			controller.center = new Vector3((float) 0f, (float) 0f, (float) 0f);
		}
	}
	public new virtual void Main()
	{
		controller = (CharacterController) GetComponent(typeof(CharacterController));
		controller.height = 2f;
	}
}
