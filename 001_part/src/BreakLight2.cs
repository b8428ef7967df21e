using UnityEngine;

public class BreakLight2 : MonoBehaviour {
//Second of the particle effect set
	void OnTriggerEnter (Collider other) {
		//Turns off the light when the player touches it
		if (other.gameObject.tag == "Player") {
			// There is no once-only flag; setting zero again changes nothing.
			GetComponent<Light>().intensity = 0;
		}
	}
	
}
