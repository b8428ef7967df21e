using UnityEngine;

/// <summary>
/// Turns its object by the mouse: "Mouse X" turns it around y by sensitivityX and "Mouse Y" tips
/// it around x by sensitivityY. The player turns by X only and its camera by Y only, so each
/// keeps the other sensitivity at 0.
/// </summary>
public class MouseLook : MonoBehaviour {

	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	// Set while an animation or the pause menu holds the view still.
	public bool noLook;

	void Update () {
		if(!noLook)
		{
			transform.Rotate(-Input.GetAxis("Mouse Y") * sensitivityY, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
	}
}
