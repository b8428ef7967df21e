/*
 * Runs an in-menu settings panel for volume, quality, fullscreen, motion blur, FOV and two
 * sensitivity values. Each setting is kept twice: a working value the controls edit, and an old*
 * copy of the last accepted state. Start seeds defaults on first launch through Default, then
 * loads both copies from PlayerPrefs and applies volume, quality and FOV. OnGUI compares the
 * working and old values to decide which buttons appear. Accept applies, persists and re-snapshots
 * the values, and Back reverts to the snapshot.
 */
using UnityEngine;

[System.Serializable]
public class StartMenuOptions : MonoBehaviour
{
	public bool options = false;

	public int quality;
	public float volume;

	public float sensitivityX;
	public float sensitivityY;
	public float FOV;

	public bool fullscreen;
	public bool blur;

	/// <summary>
	/// Snapshot of the last loaded or accepted settings. Back restores from it, and OnGUI compares
	/// against it to detect unsaved edits.
	/// </summary>
	public int oldquality;
	public float oldvolume;
	public float oldFOV;
	public float oldsensitivityX;
	public float oldsensitivityY;
	public bool oldfullscreen;
	public bool oldblur;

	/// <summary>
	/// accepted is recomputed every OnGUI frame and hides Accept while nothing differs. defaulted
	/// hides the Default button until some value changes.
	/// </summary>
	public bool accepted = false;
	public bool defaulted = false;

	public int hasOpened;

	public GameObject cam;

	public GameObject play;
	public GameObject legal;
	public GameObject achievements;
	public GameObject controls;
	public GameObject credits;
    
	public virtual void Start()
	{
		cam = GameObject.Find ("/Security Camera/Cube_002/Camera");

		hasOpened = PlayerPrefs.GetInt("opened");
		// Default writes before the reads below, so a first launch loads its values. hasOpened is
		// still 0 here, so this call leaves the quality level untouched.
		if (hasOpened == 0) Default();

		volume = PlayerPrefs.GetInt("volume");
		quality = QualitySettings.GetQualityLevel();
		sensitivityX = PlayerPrefs.GetInt("sensitivityX");
		sensitivityY = PlayerPrefs.GetInt("sensitivityY");
		FOV = PlayerPrefs.GetInt("FOV");
		if (PlayerPrefs.GetInt("motionblur") == 1) blur = true;
		else blur = false;

		oldvolume = PlayerPrefs.GetInt("volume");
		oldquality = QualitySettings.GetQualityLevel();
		oldsensitivityX = PlayerPrefs.GetInt("sensitivityX");
		oldsensitivityY = PlayerPrefs.GetInt("sensitivityY");
		oldFOV = PlayerPrefs.GetInt("FOV");
		if (PlayerPrefs.GetInt("motionblur") == 1) oldblur = true;
		else oldblur = false;

		if (Screen.fullScreen == true)
		{
			fullscreen = true;
			oldfullscreen = true;
		}
		else
		{
			fullscreen = false;
			oldfullscreen = false;
		}

		// The volume slider spans 0 to 10, and dividing by 10 maps it to the listener's 0 to 1
		// range: a stored 7 gives 0.7.
		AudioListener.volume = volume/10;
		QualitySettings.SetQualityLevel(quality, true);
		cam.GetComponent<Camera>().fieldOfView = FOV;
		// On a 1920x1080 screen this gives a 200x75 rect whose x starts 100 left of the anchor,
		// which centres it horizontally. Its bottom edge sits 37.5 above the anchor.
		GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width/9.6f/2, Screen.height/14.4f/2, Screen.width/9.6f, Screen.height/14.4f);
	}

	public virtual void Default()
	{
		PlayerPrefs.SetInt("volume", 10);
		PlayerPrefs.SetInt("FOV", 55);
		PlayerPrefs.SetInt("sensitivityX", 6);
		PlayerPrefs.SetInt("sensitivityY", 6);
		PlayerPrefs.SetInt("motionblur", 1);
		// hasOpened is read only in Start, so quality is reset to level 5 only in sessions that
		// began with it already 1.
		if (hasOpened == 1) QualitySettings.SetQualityLevel(5, true);
		PlayerPrefs.SetInt("opened", 1);
		defaulted = true;
	}
	
	public virtual void Accept()
	{
		AudioListener.volume = volume/10;
		QualitySettings.SetQualityLevel(quality, true);
		cam.GetComponent<Camera>().fieldOfView = FOV;
		Screen.fullScreen = fullscreen;

		// Values are rounded before storing, so a slider at 6.6 is saved as 7, while the old*
		// snapshot keeps 6.6.
		PlayerPrefs.SetInt("volume", (int)Mathf.Round(volume));
		PlayerPrefs.SetInt("sensitivityX", (int)Mathf.Round(sensitivityX));
		PlayerPrefs.SetInt("sensitivityY", (int)Mathf.Round(sensitivityY));
		PlayerPrefs.SetInt("FOV", (int)Mathf.Round(FOV));
		if (blur == true) PlayerPrefs.SetInt("motionblur", 1);
		else PlayerPrefs.SetInt("motionblur", 0);

		oldvolume = volume;
		oldFOV = FOV;
		oldfullscreen = fullscreen;
		oldsensitivityX = sensitivityX;
		oldsensitivityY = sensitivityY;
		oldquality = quality;
		oldblur = blur;
	}
	
	public virtual void OnMouseDown()
	{
		// Hides this and every other menu texture; only Back in OnGUI shows them again.
		options = !options;
		gameObject.GetComponent<GUITexture>().enabled = false;

		play.GetComponent<GUITexture>().enabled = false;
		achievements.GetComponent<GUITexture>().enabled = false;
		legal.GetComponent<GUITexture>().enabled = false;
		controls.GetComponent<GUITexture>().enabled = false;
		credits.GetComponent<GUITexture>().enabled = false;
	}

	public virtual void OnGUI()
	{
		if (options)
		{
			cam = GameObject.Find ("/Security Camera/Cube_002/Camera");

			volume = GUI.HorizontalSlider(new Rect(Screen.width/2-250, Screen.height/2 - 52.5f, 250, 20), volume, 0, 10);
            GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2-57.5f, 150, 60), "Volume:");
            
            string[] names = QualitySettings.names;
            GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2-162.5f, 150, 60), "Quality:");
            GUILayout.BeginHorizontal();
            // Buttons run from the last name down to names[0], so the highest level comes first.
            for(var i = 0; i < names.Length; i++) if(GUI.Button(new Rect(Screen.width/2-275+i*125, Screen.height/2-165, 100, 30), names[names.Length-1-i])) quality = names.Length-1-i;
            GUILayout.EndHorizontal();

            fullscreen = GUI.Toggle(new Rect(Screen.width/2-275, Screen.height/2-215, 150, 20), fullscreen, "");
            GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2-215, 150, 60), "Fullscreen:");

            blur = GUI.Toggle(new Rect(Screen.width/2-270, Screen.height/2+105, 150, 20), blur, "");
            GUI.Label(new Rect(Screen.width/2-270-80, Screen.height/2+105, 150, 60), "Motion Blur:");

            FOV = GUI.HorizontalSlider(new Rect(Screen.width/2-250, Screen.height/2 - 105, 250, 20), FOV, 40, 60);
            GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2-110, 150, 60), "FOV:");

            sensitivityX = GUI.HorizontalSlider(new Rect(Screen.width/2-250, Screen.height/2 + 0, 250, 20), sensitivityX, 0, 12);
            GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2-5, 150, 60), "Sensitivity X:");
            sensitivityY = GUI.HorizontalSlider(new Rect(Screen.width/2-250, Screen.height/2 + 52.5f, 250, 20), sensitivityY, 0, 12);
            GUI.Label(new Rect(Screen.width/2-275-75, Screen.height/2+47.5f, 150, 60), "Sensitivity Y:");
            
            // Exact float equality: any drag that moves a value even slightly makes accepted false
            // and reveals Accept.
            if(blur == oldblur && volume == oldvolume && quality == oldquality && fullscreen == oldfullscreen && FOV == oldFOV && sensitivityX == oldsensitivityX && sensitivityY == oldsensitivityY) accepted = true;
            else
            {
				accepted = false;
				defaulted = false; // can be defalted when Default isn't accepted
			}

			if(!accepted  && GUI.Button(new Rect(Screen.width/2-200, Screen.height/2+180, 100, 30), "Accept")) Accept();
            // Back only restores the working fields. Engine settings need no undo because only
            // Accept pushes values to the listener, quality, camera and screen.
            if(GUI.Button(new Rect(Screen.width/2-50, Screen.height/2+180, 100, 30), "Back"))
            {
				gameObject.GetComponent<GUITexture>().enabled = true;

				play.GetComponent<GUITexture>().enabled = true;
				legal.GetComponent<GUITexture>().enabled = true;
				controls.GetComponent<GUITexture>().enabled = true;
				credits.GetComponent<GUITexture>().enabled = true;
				achievements.GetComponent<GUITexture>().enabled = true;

				options = false;
				volume = oldvolume;
				fullscreen = oldfullscreen;
				sensitivityX = oldsensitivityX;
				sensitivityY = oldsensitivityY;
				quality = oldquality;
				FOV = oldFOV;
				blur = oldblur;
			}
			if(!defaulted && GUI.Button(new Rect(Screen.width/2+100, Screen.height/2+180, 100, 30), "Default"))
			{
				// Default writes the stock values, which are read back into the working fields.
				// Accept then applies and snapshots them, so accepted turns true and defaulted
				// stays set until the next edit.
				Default();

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
