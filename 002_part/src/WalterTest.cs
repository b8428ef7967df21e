using UnityEngine;

/// <summary>
/// The upstairs Walter. isChase is set while he chases the player.
/// </summary>
public class WalterTest : MonoBehaviour {

	public bool isChase;
}
