/*
 * Holds a single public flag recording whether the player has a key.
 */
using UnityEngine;

public class DonePlayerInventory : MonoBehaviour {

	public bool hasKey;

}
