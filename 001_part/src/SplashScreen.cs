/*
 * Shows a full-screen splash, fades it to black from 5 seconds while lowering the music, and loads
 * scene 1 at 10 seconds or at any skip input.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {
	
	public float waitTime;
	public float tColor;
	public GUITexture endScreen;
	public GUITexture splashScreen;
	
	void Start () {
		// Resets timeScale, which a paused previous scene may have left at 0 and which would
		// freeze deltaTime.
		Time.timeScale = 1;
		splashScreen.pixelInset = new Rect(Screen.width / -2, Screen.height/-2, Screen.width ,Screen.height );
		endScreen.color = Color.clear;
	}
	
	void Update () {
		waitTime = waitTime + Time.deltaTime;
		if(waitTime >= 5 && waitTime < 10) {
			// tColor grows 1/7 per second, so at the 10-second load it is only about 5/7 and the
			// fade has not yet reached full black. Volume falls 0.2 per second and reaches 0 from
			// 1 at 10 seconds.
			tColor = tColor + Time.deltaTime / 7;
			endScreen.color = Color.Lerp(Color.clear, Color.black, tColor);
			GetComponent<AudioSource>().volume -= Time.deltaTime/5;
		}
		else if(waitTime >= 10) {
			Application.LoadLevel(1);
		}
		if(Input.GetButton("Interact") || Input.GetButton("Jump") || Input.GetKey("return") || Input.GetKey(KeyCode.E)) {
			Application.LoadLevel(1);
		}
	}
	
}
