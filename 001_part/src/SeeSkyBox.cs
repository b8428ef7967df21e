/*
 * Switches the camera on this object each frame, based on state read from the player's
 * PickUpCharacter component. A black end screen shrinks the far clip plane to 0.11. Otherwise,
 * when timeActive is false, it shows the skybox with a 200-unit far plane and lighter fog.
 */
using UnityEngine;

public class SeeSkyBox : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
			
		// The player is looked up by name on every frame, so that object must exist and carry
		// PickUpCharacter, or this Update throws.
		GameObject player = GameObject.Find ("First Person Horror");
		PickUpCharacter script = player.GetComponent <PickUpCharacter>();

		if (script.endScreen.color == Color.black) {
			GetComponent<Camera>().farClipPlane = .11f;
		}
		else if(script.timeActive == false){
			GetComponent<Camera>().clearFlags = CameraClearFlags.Skybox;
			GetComponent<Camera>().farClipPlane = 200;
			RenderSettings.fogDensity = .04f;
		}
	
	}
}
