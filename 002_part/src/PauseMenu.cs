/*
 * Runs the pause screen and the player's view settings. Start reads volume, mouse sensitivity, FOV
 * and motion blur from PlayerPrefs, plus the current quality level and fullscreen state, into two
 * sets of fields: the pending values the options panel edits, and the old* copies that hold what
 * is applied. Update animates the zoom key and toggles pause, which freezes time, mutes audio and
 * frees the cursor; OnGUI then draws the main buttons or the options panel. Accept applies and
 * saves the pending values and copies them into old*, while Back copies old* back over the pending
 * values.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour {
	
	/// <summary>
	/// True while paused; gates the zoom logic in Update and everything OnGUI draws.
	/// </summary>
	public bool isPause = false;
	public string level = "Empty";
	
	/// <summary>
	/// Select which panel OnGUI draws while paused: the main buttons or the settings editor.
	/// </summary>
	public bool options;
	public bool menu;
	
	public int quality;
	public float volume;
	public float sensitivityX;
	public float sensitivityY;
	public float FOV;
	public bool fullscreen;
	public bool blur;
	
	
	/// <summary>
	/// Last applied values. The options panel compares the pending fields against these to decide
	/// whether Accept is shown, and Back restores from them.
	/// </summary>
	public int oldquality;
	public float oldvolume;
	public float oldFOV;
	public float oldsensitivityX;
	public float oldsensitivityY;
	public bool oldfullscreen;
	public bool oldblur;
	/// <summary>
	/// Seconds since the zoom state last changed, used directly as the Lerp fraction, so each zoom
	/// transition takes one second.
	/// </summary>
	public float speed;
	
	public bool accepted;
	public bool defaulted;
	public bool holdingZ;
	/// <summary>
	/// Field of view at the moment the zoom state last changed, which is the start point of the
	/// current transition.
	/// </summary>
	public float zoomFOV;
	
	public MouseLook script;
	public MouseLook script2;
	public MonoBehaviour blurScript;

	public GameObject cam;
	public GameObject reticle;
	public GameObject flashlight;
	public GameObject door;
	
	public void Start() {
		script = (MouseLook) GetComponent(typeof(MouseLook));
		cam = GameObject.Find("/First Person Horror/Main Camera");
		script2 = (MouseLook) cam.GetComponent(typeof(MouseLook));
		
		bool check = true;
		
		//Current Settings
		volume = PlayerPrefs.GetInt("volume");
		quality = QualitySettings.GetQualityLevel();
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so on a first run these
		// settings start at 0 until Default or Accept writes them.
		sensitivityX = PlayerPrefs.GetInt("sensitivityX");
		sensitivityY = PlayerPrefs.GetInt("sensitivityY");
		FOV = PlayerPrefs.GetInt("FOV");
		if (PlayerPrefs.GetInt("motionblur") == 1) //Checks playerpref, if its one it turns to true.
			blur = true;
		else
			blur = false;
			
		//Save old settings
		oldvolume = PlayerPrefs.GetInt("volume");

		oldquality = QualitySettings.GetQualityLevel();
		oldsensitivityX = PlayerPrefs.GetInt("sensitivityX");
		oldsensitivityY = PlayerPrefs.GetInt("sensitivityY");
		oldFOV = PlayerPrefs.GetInt("FOV");
		if (PlayerPrefs.GetInt("motionblur") == 1) //Checks playerpref, if its one it turns to true.
			oldblur = true;
		else
			oldblur = false;
		// The transition starts from the saved FOV, so Update's Lerp holds the camera at oldFOV
		// until the zoom key is first pressed.
		zoomFOV = oldFOV;
		// Both the pending and the saved fullscreen flag mirror the current screen mode.
		if (Screen.fullScreen == check) {
			fullscreen = true;
			oldfullscreen = true;
		}
		else {
			fullscreen = false;
			oldfullscreen = false;
		}
		
		//Do things based on position upon activation
		AudioListener.volume = volume/10;
		QualitySettings.SetQualityLevel(quality, true);
		cam.GetComponent<Camera>().fieldOfView = FOV;
		// Sensitivity is divided by 4 before use (6 becomes 1.5). X goes to this object's
		// MouseLook and Y to the camera's.
		script.sensitivityX = sensitivityX/4;
		script2.sensitivityY = sensitivityY/4;
		blurScript.enabled = blur;
		
	}
	
	// Update is called once per frame
	public void Update () {
		
		if (!isPause) {
			
			// Accumulates only while unpaused, and is reset to 0 whenever the zoom state changes.
			speed += Time.deltaTime;
			
			// Zoom input is read only while MouseLook allows looking.
			if (!script.noLook) {
				if (Input.GetButtonDown("Zoom")) {
					// Starting each transition from the current FOV keeps it smooth when the key
					// is released partway through zooming in.
					zoomFOV = cam.GetComponent<Camera>().fieldOfView;
					holdingZ = true;
					speed = 0;
				}
				else if (Input.GetButtonUp("Zoom")) {
					zoomFOV = cam.GetComponent<Camera>().fieldOfView;
					holdingZ = false;
					speed = 0;
				}
			}
			else if (holdingZ) { //Player lets go of Z after enemy comes. 
				zoomFOV = cam.GetComponent<Camera>().fieldOfView;
				holdingZ = false;
				speed = 0;
			}
			
			
			// While held, the FOV moves toward half the saved FOV; otherwise it returns to the
			// saved FOV. Example: with oldFOV 55 and the key pressed at 55, the FOV is 41.25 after
			// 0.5 s and 27.5 from 1 s on, because Mathf.Lerp clamps its fraction to 1.
			if(holdingZ)
				cam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(zoomFOV, oldFOV/2, speed);
			else
				cam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(zoomFOV, oldFOV, speed);		
		}
		
		// Pausing mutes audio, stops time, shows the cursor, hides the reticle and turns off this
		// object's MouseLook. Unpausing undoes all of that and closes both panels.
		if (Input.GetButtonDown("Pause")) {
			
			//True or False
			isPause = !isPause;
			if (isPause) {
				AudioListener.volume = 0;
				Time.timeScale = 0;
				Cursor.visible = true;
				reticle.SetActive(false);
				script.enabled = false;
			} else {	Time.timeScale = 1;
				// The 0–10 slider value becomes an AudioListener level of 0–1, so 7 becomes 0.7.
				AudioListener.volume = volume/10;
				Cursor.visible = false;
				script.enabled = true;
				isPause = false;
				menu = false;
				reticle.SetActive(true);
				options = false;
			}			
			// Runs after either branch. On pausing it opens the main panel. On unpausing, options
			// was just cleared, so menu is set as well, but nothing is drawn until the next pause.
			if (!options)
				menu = true;			
		}
		
		// Cursor lock follows the pause state every frame.
		if (isPause)
			Screen.lockCursor = false;
		else
			Screen.lockCursor = true;
			
	}
	
	
	/// <summary>
	/// Writes the defaults to PlayerPrefs and sets quality level 4, but applies nothing to the
	/// camera or input. The Default button in OnGUI reloads these values and calls Accept.
	/// Fullscreen is left unchanged.
	/// </summary>
	public void Default () {
		PlayerPrefs.SetInt("volume", 10);
		PlayerPrefs.SetInt("FOV", 55);
		PlayerPrefs.SetInt("sensitivityX", 6);
		PlayerPrefs.SetInt("sensitivityY", 6);
		PlayerPrefs.SetInt("motionblur", 1);
		QualitySettings.SetQualityLevel(4, true);
		// Hides the Default button until a pending value changes again.
		defaulted = true;
	}
	
	/// <summary>
	/// Applies the pending settings, saves them and makes them the new baseline. Volume is not
	/// pushed to AudioListener here; that happens when the game resumes.
	/// </summary>
	public void Accept () {
		
		QualitySettings.SetQualityLevel(quality, true);
		cam.GetComponent<Camera>().fieldOfView = FOV;
		script.sensitivityX = sensitivityX/4;
		script2.sensitivityY = sensitivityY/4;
		Screen.fullScreen = fullscreen;
		blurScript.enabled = blur;
		
		// PlayerPrefs holds integers, so slider values are rounded. A sensitivity of 6.6 is stored
		// as 7, while the field keeps 6.6 for this session.
		PlayerPrefs.SetInt("volume", (int)Mathf.Round(volume));
		PlayerPrefs.SetInt("sensitivityX", (int)Mathf.Round(sensitivityX));
		PlayerPrefs.SetInt("sensitivityY", (int)Mathf.Round(sensitivityY));
		PlayerPrefs.SetInt("FOV", (int)Mathf.Round(FOV));
		if (blur)
			PlayerPrefs.SetInt("motionblur", 1);
		else
			PlayerPrefs.SetInt("motionblur", 0);
		
		//Old Settings
		oldvolume = volume;
		// With old* equal to the pending values, the next OnGUI sees no difference and hides
		// Accept.
		oldFOV = FOV; 
		oldfullscreen = fullscreen;
		oldsensitivityX = sensitivityX;
		oldsensitivityY = sensitivityY;
		oldquality = quality;
		oldblur = blur;
		
	}
	
	public void OnGUI()// Put stuff thats supposed to appear on top
	{
		

		
		if (isPause){
			if (menu){
				if (GUI.Button(new Rect(Screen.width/2-50, Screen.height/2 - 15, 100, 30), "Options")) {
					options = true;
					menu = false;
				}
				// Time is restored first because pausing left timeScale at 0. Every GameObject,
				// including this one, is then destroyed and scene index 1 is loaded.
				if (GUI.Button(new Rect(Screen.width/2-50, Screen.height/2 + 45, 100, 30), "Start Menu")) {
					Time.timeScale = 1;
					GameObject[] allObjects = (GameObject[]) GameObject.FindObjectsOfType(typeof(GameObject));
					for (var i=0;i<allObjects.Length;i++) {
					    Destroy(allObjects[i].gameObject);
					}
					
					Application.LoadLevel(1);
					menu = false;
				}
				
				// Performs the same steps as the unpause branch in Update.
				if (GUI.Button(new Rect(Screen.width/2-50, Screen.height/2 - 75, 100, 30), "Resume")) {
					//Copy and pasted from above, there may be some conflicts.
					Time.timeScale = 1;
					AudioListener.volume = volume/10;
					Cursor.visible = false;
					script.enabled = true;
					isPause = false;
					menu = false;
					reticle.SetActive(true);
					options = false;
					
				}
			}
			
			
			if (options){
				
				
				// The camera is looked up again on every frame the options panel is drawn.
				cam = GameObject.Find("/First Person Horror/Main Camera");
				
				
				volume = GUI.HorizontalSlider(new Rect(Screen.width/2-250, Screen.height/2 - 52.5f, 250,20), volume, 0, 10);
				GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2 - 57.5f,150,60), "Volume:");
				
				string [] names = QualitySettings.names;
				GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2 - 162.5f,150,60), "Quality:");
				GUILayout.BeginHorizontal ();
				// Buttons run in reverse order of QualitySettings.names. With six levels, the
				// first button selects level 5 and the last selects level 0.
				for(int i = 0; i < names.Length; i ++)
					if(GUI.Button(new Rect(Screen.width/2-275 + i*125, Screen.height/2 - 165,100,30), names[names.Length - 1 - i])) {
						quality = names.Length - 1 - i;
					}
				GUILayout.EndHorizontal ();
				
				fullscreen = GUI.Toggle(new Rect(Screen.width/2-275, Screen.height/2 - 215 ,150,20), fullscreen, "");
				GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2 - 215,150,60), "Fullscreen:");
				
				blur = GUI.Toggle(new Rect(Screen.width/2-270, Screen.height/2 + 105 ,150,20), blur, "");
				GUI.Label(new Rect(Screen.width/2-270-80, Screen.height/2 + 105 ,150,60), "Motion Blur:");
				
				
				// The FOV slider is limited to 40–60; the sensitivity sliders below run from 1 to
				// 25.
				FOV = GUI.HorizontalSlider(new Rect(Screen.width/2-250, Screen.height/2 - 105,250,20), FOV, 40, 60);
				GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2 - 110, 150,60), "FOV:");
				
				
				sensitivityX = GUI.HorizontalSlider(new Rect(Screen.width/2-250, Screen.height/2, 250,20), sensitivityX, 1, 25);
				GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2 - 5, 150,60), "Sensitivity X:");
				
				
				sensitivityY = GUI.HorizontalSlider(new Rect(Screen.width/2-250, Screen.height/2 + 52.5f, 250,20), sensitivityY, 1, 25);
				GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2 + 47.5f, 150,60), "Sensitivity Y:");
				
				// accepted is true only when every pending value equals its saved copy. Any
				// difference shows Accept and clears defaulted, so Default reappears.
				if (blur == oldblur && volume == oldvolume && quality == oldquality && fullscreen == oldfullscreen && FOV == oldFOV && sensitivityX == oldsensitivityX && sensitivityY == oldsensitivityY) {
					accepted = true;
				}
				else {
					accepted = false;
					defaulted = false;
				}
				
				if (!accepted) {
					if (GUI.Button(new Rect(Screen.width/2 - 200, Screen.height/2 + 180, 100,30), "Accept"))
						Accept();
				}
				
				// Discards unaccepted edits by restoring the saved values; nothing is applied.
				if (GUI.Button(new Rect(Screen.width/2 - 50, Screen.height/2 + 180, 100,30), "Back")) {
					menu = true;
					options = false;
					volume = oldvolume;

					fullscreen = oldfullscreen;
					sensitivityX = oldsensitivityX;
					sensitivityY = oldsensitivityY;
					quality = oldquality;
					FOV = oldFOV;
					blur = oldblur;
				}
				if (!defaulted) {
					if (GUI.Button(new Rect(Screen.width/2 + 100, Screen.height/2 + 180, 100,30), "Default")) {
						Default();
						
						// The pending fields are reloaded from the defaults just written, and blur
						// is set to match motionblur 1. Accept then applies them and makes them
						// the baseline, so Accept and Default stay hidden until the next edit.
						volume = PlayerPrefs.GetInt("volume");
						quality = QualitySettings.GetQualityLevel();
						sensitivityX = PlayerPrefs.GetInt("sensitivityX");
						sensitivityY = PlayerPrefs.GetInt("sensitivityY");
						FOV = PlayerPrefs.GetInt("FOV");
						blur = true;
						
						Accept();
					}
				}
				
				
				
				
			}
		}
	}
}
