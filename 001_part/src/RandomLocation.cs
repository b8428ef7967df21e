/*
 * Puts this object at one of seven fixed positions when the scene starts, always facing -90
 * degrees around the y axis. Start draws a number from 1 to 8, and the else branch covers the
 * eighth value.
 */
using UnityEngine;

public class RandomLocation : MonoBehaviour {

	public int intNumber;

	void Start () {
		// The integer overload excludes 9, so the result is 1 to 8. Values 7 and 8 lead to the
		// same coordinates, so that spot is chosen 2 times in 8 (25 percent), and each other spot
		// 12.5 percent of the time.
		intNumber = Random.Range (1, 9);
		if (intNumber == 1) {
			transform.position = new Vector3(-125.453f, -9.161771f, 156.12f);
			transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else if (intNumber == 2){
			transform.position = new Vector3(-118.7679f, -9.185903f, 164.0667f);
			transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else if (intNumber == 3){
			transform.position = new Vector3(66.08479f, -8.595078f, 335.5888f);
			transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else if (intNumber == 4){
			transform.position = new Vector3(122.2625f, -8.595078f, 339.1149f);
			transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else if (intNumber == 5){
			transform.position = new Vector3(63.74606f, -9.295714f, 417.5699f);
			transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else if (intNumber == 6){
			transform.position = new Vector3(30.47602f, -10.342568f, -37.02353f);
			transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else if (intNumber == 7){
			transform.position = new Vector3(30.47602f, -10.342568f, -59.12308f);
			transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else{
			transform.position = new Vector3(30.47602f, -10.342568f, -59.12308f);
			transform.localEulerAngles = new Vector3(0, -90, 0);
		}
	}
}
