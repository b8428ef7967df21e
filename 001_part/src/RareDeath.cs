/*
 * Runs a scripted scene each frame. On the first Update it moves the referenced object to a fixed
 * local position. It then fades a full-screen texture's alpha toward zero. Once a watched object
 * reaches a height of exactly 10, a timed coroutine turns the screen black, destroys scene objects
 * and loads scene 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RareDeath : MonoBehaviour {

	public GameObject convertCube2;
	public GUITexture blackScreen;
	public GameObject walter;

	public bool hasMoved;
	public bool clear;
	// Update is called once per frame
	void Update () {

		// hasMoved makes this a one-time placement, done on the first frame rather than in Start.
		if (hasMoved == false) {
			walter.transform.localPosition = new Vector3(-76.91f, -10.4239f, 157.0368f);
			hasMoved = true;
		}

		if (blackScreen.color.a > 0 && clear == false) {
			// Alpha falls 0.1 per second, so a screen starting fully opaque needs about 10 seconds
			// to fade. The colour is rebuilt as black with the new alpha.
			blackScreen.color = new Color(0f, 0f, 0f, blackScreen.color.a - Time.deltaTime * .1f);
		}
		if (blackScreen.color == Color.clear) {
			clear = true;
		}
		// A new WaitSound coroutine starts on each frame that this exact float comparison is true.
		if(convertCube2.transform.position.y == 10) {
			StartCoroutine(WaitSound());
		}
	}
	/// <summary>
	/// It waits 19.5 seconds, goes black, waits 4.5 more (24 seconds in total), then destroys every
	/// GameObject except the one found by the name "Steam" before loading scene index 1.
	/// </summary>
	private IEnumerator WaitSound() {
		yield return new WaitForSeconds(19.5f);
		blackScreen.color = Color.black;
		yield return new WaitForSeconds(4.5f);
		
		GameObject[] deletes = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		for (int i = 0; i < deletes.Length; i++) {
			if (deletes[i] != GameObject.Find("Steam")) {
				Destroy(deletes[i].gameObject);
			}
		}

		Application.LoadLevel(1);
	}
}
