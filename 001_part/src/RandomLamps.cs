/*
 * Moves six named hanging lamps once, when the scene starts, so that they swap places among six
 * fixed spots. Start looks up each lamp by name and draws a whole number from 0 to 19. The
 * matching block then writes all six positions. Each of the twenty blocks uses the same six
 * coordinates and differs only in which lamp goes to which spot. No state is kept after Start
 * apart from the drawn number.
 */
using UnityEngine;

/// <summary>
/// Component with no Update; all of its work happens in the single Start call Unity makes before
/// the object's first frame.
/// </summary>
public class RandomLamps : MonoBehaviour {
	
	/// <summary>
	/// Public, so it shows in the Inspector and other scripts can read it, but Start always
	/// overwrites it. Any value typed in the editor is lost. It holds a whole number even though it
	/// is a float, so the exact equality tests below are reliable.
	/// </summary>
	public float number; 
	/// <summary>
	/// Filled only in Start and used only there. They are plain references to scene objects, so
	/// moving them moves the lamps themselves.
	/// </summary>
	private GameObject lamp1, lamp3, lamp4, lamp5, lamp6, lamp9;
	// Use this for initialization
	void Start () {
		// GameObject.Find matches active objects by exact name and returns null if none is found.
		// Every lamp is written in every block, so all six objects must be present and active when
		// this runs.
		lamp1 = GameObject.Find ("HangingLamp1");
		lamp3 = GameObject.Find ("HangingLamp3");
		lamp4 = GameObject.Find ("HangingLamp4");
		lamp5 = GameObject.Find ("HangingLamp5");
		lamp6 = GameObject.Find ("HangingLamp6");
		lamp9 = GameObject.Find ("HangingLamp9");
		
		// The integer overload of Random.Range excludes its upper bound, so this yields 0 to 19:
		// twenty outcomes, each equally likely. Widening the range without adding blocks would
		// leave the lamps where the scene placed them for the new values.
		number = Random.Range (0, 20);
		// The blocks are separate ifs rather than else-ifs. Because number is fixed before the
		// first test, exactly one of them matches. The twenty assignments are all different
		// arrangements, so each layout has a 1-in-20 chance.
		if (number == 0) {
			// Every block lists the six spots in this same order, and each spot keeps the height
			// -2.297266. The shuffle changes only x and z.
			lamp1.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp3.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp4.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp5.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp6.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp9.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		// Compared with the block above, lamp3 and lamp9 trade the second and last spots, and
		// lamp5 and lamp6 trade the fourth and fifth.
		if (number == 1) {
			lamp1.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp9.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp4.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp6.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp5.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp3.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 2) {
			lamp1.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp3.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp6.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp5.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp9.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp4.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 3) {
			lamp1.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp6.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp4.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp5.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp3.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp9.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		// From here lamp3 holds the first spot for values 4 to 6, and again for 9.
		if (number == 4) {
			lamp3.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp1.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp4.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp9.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp6.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp5.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 5) {
			lamp3.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp1.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp4.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp6.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp9.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp5.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 6) {
			lamp3.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp1.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp6.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp5.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp9.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp4.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		// For values 7 and 8 lamp9 takes the first spot. Those two cases differ only in the swap
		// of lamp5 and lamp6.
		if (number == 7) {
			lamp9.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp4.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp1.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp5.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp6.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp3.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 8) {
			lamp9.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp4.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp1.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp6.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp5.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp3.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 9) {
			lamp3.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp9.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp5.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp1.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp6.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp4.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		// lamp6 holds the first spot for values 10 to 13. That is a 4-in-20 chance, or 20 percent.
		if (number == 10) {
			lamp6.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp4.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp9.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp3.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp1.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp5.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 11) {
			lamp6.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp4.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp5.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp1.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp9.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp3.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 12) {
			lamp6.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp9.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp1.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp3.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp5.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp4.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 13) {
			lamp6.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp1.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp9.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp3.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp4.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp5.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		// lamp4 holds the first spot for values 14 to 19, so it lands there 6 times in 20 (30
		// percent). lamp9 ends in the last spot in these six blocks and in blocks 0 and 3: 8 times
		// in 20, or 40 percent.
		if (number == 14) {
			lamp4.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp6.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp5.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp3.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp1.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp9.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 15) {
			lamp4.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp6.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp5.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp1.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp3.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp9.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 16) {
			lamp4.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp6.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp1.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp3.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp5.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp9.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 17) {
			lamp4.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp5.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp6.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp3.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp1.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp9.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 18) {
			lamp4.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp5.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp6.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp1.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp3.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp9.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
		if (number == 19) {
			lamp4.transform.position = new Vector3 (-104.7184f, -2.297266f, 37.17676f);
			lamp5.transform.position = new Vector3 (-32.94756f, -2.297266f, 5.150699f);
			lamp3.transform.position = new Vector3 (110.9503f, -2.297266f, 146.9195f);
			lamp6.transform.position = new Vector3 (-156.9509f, -2.297266f, 157.2386f);
			lamp1.transform.position = new Vector3 (-66.43584f, -2.297266f, 38.08f);
			lamp9.transform.position = new Vector3 (82.70346f, -2.297266f, 53.86279f);
		}
	}
}
