/*
 * Moves this object to one of four fixed positions and rotations once, at scene start, chosen with
 * equal odds.
 */
using UnityEngine;

public class RandomMap : MonoBehaviour {

	public float number;

	// Use this for initialization
	void Start () {
	
		// The integer overload returns 1 to 4 (5 is excluded), so the final else handles exactly
		// the value 4.
		number = Random.Range (1, 5);
		if (number == 1) {
			transform.position = new Vector3(31.886f, -2.313056f, 22.316f);
			transform.localEulerAngles = new Vector3(0, -90, -90);
		}
		else if (number == 2) {
			transform.position = new Vector3(31.886f, -2.313056f, -37.291f);
			transform.localEulerAngles = new Vector3(0, -90, -90);
		}
		else if (number == 3) {
			transform.position = new Vector3(-30.51f, -2.313056f, 11.696f);
			transform.localEulerAngles = new Vector3(0, 180, -90);
		}
		else {
			transform.position = new Vector3(-6.382f, -1.84f, 40.371f);
			transform.localEulerAngles = new Vector3(0, 180, -90);
		}

	}
}
