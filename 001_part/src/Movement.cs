using UnityEngine;

/// <summary>
/// The player's movement state as Walter and the crouch read it.
/// </summary>
public class Movement : MonoBehaviour {

	public bool noMove; //the player is held still
	public bool noMoveCamera; //the view is held still
	public bool bottle; //a broken bottle draws Walter to bottlePos until he reaches it
	public Transform bottlePos;
	public bool inBasement;

	// StandUp marks entering the basement and StandUp2 leaving it, as in PickUpCharacter.
	// Breaking a bottle draws Walter to it.
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "StandUp")
		{
			inBasement = true;
		}
		else if(other.gameObject.tag == "StandUp2")
		{
			inBasement = false;
		}
		else if(other.GetComponent<BottleBreak>() != null)
		{
			bottle = true;
			bottlePos = other.transform;
		}
	}
}
