using UnityEngine;

public class BottleBreak : MonoBehaviour {

	public AudioClip breakSound;
	public Transform brokenBottle;
	public bool hasBroken; 

	//When player hits the bottle, it instantiates a broken bottle and destroys itself
	void OnTriggerEnter (Collider other) {
		// The object is never destroyed, so hasBroken stops repeat triggers.
		if (other.gameObject.tag == "Player" && !hasBroken) {
			// A random pitch from 0.8 to 1.2 keeps repeated breaks from sounding identical.
			GetComponent<AudioSource>().pitch = Random.Range(.8f, 1.2f);
			GetComponent<AudioSource>().PlayOneShot(breakSound);
			Instantiate(brokenBottle, transform.position, Quaternion.identity);
			// Disabling instead of destroying lets the one-shot sound finish playing.
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<MeshRenderer>().enabled = false;
			hasBroken = true;
		}
	}
}
