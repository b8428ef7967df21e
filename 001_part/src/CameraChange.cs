using UnityEngine;

public class CameraChange : MonoBehaviour {

	//Collect cameras
	public Camera playerCamera;
	public Camera camera1, camera2, camera3, camera4, camera5, camera6, camera7, camera8, camera9, camera10;

	//Collect GUI
	public GUIText changeCamera;
	public GUITexture cameraTexture1, cameraTexture2, cameraTexture3, cameraTexture4, cameraTexture5, cameraTexture6, cameraTexture7, cameraTexture8, cameraTexture9, cameraTexture10;
	private Rect inset; //Sets position

	//Get Cameras loaded into arrays
	private Camera [] cams = new Camera[10];
	private GUITexture [] textures = new GUITexture[10];

	//Get Spotlights from cameras
	private GameObject spotlight1, spotlight2, spotlight3, spotlight4, spotlight5, spotlight6, spotlight7, spotlight8, spotlight9, spotlight10;
	private GameObject [] spotlights = new GameObject[10];

	//Checks of status for the laptop
	public bool inRange, inCamera, hasPlayed, holdingPad;

	//Which camera is on right now
	public int num;
	
	void Start () {
		//Hide interaction indicator
		changeCamera.enabled = false;

		//Get Spotlights
		spotlight1 = GameObject.Find("/security camera 1/Cube_002/Spotlight");
		spotlight2 = GameObject.Find("/security camera 2/Cube_002/Spotlight");
		spotlight3 = GameObject.Find("/security camera 3/Cube_002/Spotlight");
		spotlight4 = GameObject.Find("/security camera 4/Cube_002/Spotlight");
		spotlight5 = GameObject.Find("/security camera 5/Cube_002/Spotlight");
		spotlight6 = GameObject.Find("/security camera 6/Cube_002/Spotlight");
		spotlight7 = GameObject.Find("/security camera 7/Cube_002/Spotlight");
		spotlight8 = GameObject.Find("/security camera 8/Cube_002/Spotlight");
		spotlight9 = GameObject.Find("/security camera 9/Cube_002/Spotlight");
		spotlight10 = GameObject.Find("/security camera 10/Cube_002/Spotlight");

		//Load into array
		cams [0] = camera10;
		cams [1] = camera1;
		cams [2] = camera2;
		cams [3] = camera3;
		cams [4] = camera4;
		cams [5] = camera5;
		cams [6] = camera6;
		cams [7] = camera7;
		cams [8] = camera8;
		cams [9] = camera9;

		textures [0] = cameraTexture10;
		textures [1] = cameraTexture1;
		textures [2] = cameraTexture2;
		textures [3] = cameraTexture3;
		textures [4] = cameraTexture4;
		textures [5] = cameraTexture5;
		textures [6] = cameraTexture6;
		textures [7] = cameraTexture7;
		textures [8] = cameraTexture8;
		textures [9] = cameraTexture9;

		spotlights [0] = spotlight10;
		spotlights [1] = spotlight1;
		spotlights [2] = spotlight2;
		spotlights [3] = spotlight3;
		spotlights [4] = spotlight4;
		spotlights [5] = spotlight5;
		spotlights [6] = spotlight6;
		spotlights [7] = spotlight7;
		spotlights [8] = spotlight8;
		spotlights [9] = spotlight9;

		//Setup resize
		inset = new Rect (Screen.width / -2, Screen.height / -2, Screen.width, Screen.height);
		//Turn off all cameras from start
		for (int i = 0; i < cams.Length; i++) {
			spotlights[i].GetComponent<Light>().enabled = false;
			textures[i].enabled = false;
			//resize
			textures[i].pixelInset = inset;
		}
	}
	
	void Update () {
		//Don't run code if game's paused
		if (Time.timeScale > 0) {
			//If the player exists
			if (GameObject.Find("First Person Horror") != null) {
				//Get the player's pickup component
				GameObject player = GameObject.Find("First Person Horror");
				PickUpCharacter manager = player.GetComponent<PickUpCharacter>();
				//If in range
				if (inRange) {
					//If not using the laptop
					if (!inCamera) {
						//If player is alive...
						if (!manager.dead) {
							//...turn off interaction indicator
							changeCamera.enabled = false;
							// Entering and leaving sit in separate if/else branches. The press
							// that opens the view can't close it in the same frame.
							if (Input.GetButtonDown("Interact")) {
								//Turn on Camera 1 and texture
								camera1.enabled = true;
								// num was already set to 1 while out of the view, so the loop
								// below agrees with camera 1.
								cameraTexture1.enabled = true;
								spotlight1.GetComponent<Light>().enabled = true;

								//Now in Camera View
								inCamera = true;
							}
						}
						//Condition for Death
						else {
							// hasPlayed is never reset, so the death sound plays once per
							// lifetime.
							if (!hasPlayed) {
								GetComponent<AudioSource>().Play();
								hasPlayed = true;
							}
						}
					}

					//Using the laptop
					else {

						//No longer out of range
						inRange = true;

						//Give indicator for exit
						changeCamera.enabled = true;

						//If pressed use key...
						if (Input.GetButtonDown("Interact")) {
							//...turn off interaction indicator...
							changeCamera.enabled = false;
							//...and turn off camera
							inCamera = false;
						}
					}
				}

				//If player is using laptop
				if (inCamera) {
					//If number key pressed...
					if (Input.GetKey(KeyCode.Alpha1)) {
						//...turn ON assosiated camera
						num = 1;
					}
					else if (Input.GetKey(KeyCode.Alpha2)) {
						num = 2;
					}
					else if (Input.GetKey(KeyCode.Alpha3)) {
						num = 3;
					}
					else if (Input.GetKey(KeyCode.Alpha4)) {
						num = 4;
					}
					else if (Input.GetKey(KeyCode.Alpha5)) {
						num = 5;
					}
					else if (Input.GetKey(KeyCode.Alpha6)) {
						num = 6;
					}
					else if (Input.GetKey(KeyCode.Alpha7)) {
						num = 7;
					}
					else if (Input.GetKey(KeyCode.Alpha8)) {
						num = 8;
					}
					else if (Input.GetKey(KeyCode.Alpha9)) {
						num = 9;
					}
					else if (Input.GetKey(KeyCode.Alpha0)) {
						num = 0;
					}
					// The axis steps only at exactly ±1 and re-arms only at exactly 0. Partial
					// stick values neither step nor release.
					if (!holdingPad) {
						if (Input.GetAxis("Camera Change") == 1) {
							holdingPad = true;
							num ++;
						}
						else if (Input.GetAxis("Camera Change") == -1) {
							holdingPad = true;
							num --;
						}
					}
					if (Input.GetAxis("Camera Change") == 0) {
						holdingPad = false;
					}
					// Wraps both ways: 10 becomes slot 0 (camera 10) and -1 becomes slot 9.
					if (num > 9) {
						num = 0;
					}
					else if (num < 0 ) {
						num = 9;
					}
					// Rebuilt every frame so exactly one camera, spotlight and texture is on.
					for (int i = 0; i < cams.Length; i++) {
						if (num == i) {
							cams [i].enabled = true;
							spotlights[i].GetComponent<Light>().enabled = true;
							textures[i].enabled = true;
						}
						else {
							cams [i].enabled = false;
							spotlights[i].GetComponent<Light>().enabled = false;
							textures[i].enabled = false;
						}
					}
				}
				//If not using the laptop
				else {
					// Resets the choice so the next entry starts at camera 1.
					num = 1;
					//...turn off interactible indicator
					changeCamera.enabled = false;
					//Turn controls back to player
					playerCamera.enabled = true;
					for (int i = 0; i < cams.Length; i++) {
						cams [i].enabled = false;
						spotlights[i].GetComponent<Light>().enabled = false;
						textures[i].enabled = false;
					}
				}
			}
		}
	}
}
