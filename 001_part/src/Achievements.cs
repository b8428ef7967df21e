/*
 * Awards ten achievements once each, judged every frame from the PickUpCharacter on this object,
 * the laptop's CameraChange, the scene's ambient light and trigger hits with victims. Update
 * raises got flags, then picks one earned achievement whose done value is still 0, in a fixed
 * priority order, and hands it to Appear. Appear slides that GUITexture up into view and back out
 * over about fourteen seconds. The achievements counter is a one-at-a-time lock, and
 * achievementName, newInset and the timers carry across frames until Appear resets them and saves
 * the result to PlayerPrefs.
 */
using UnityEngine;

public class Achievements : MonoBehaviour {

	public GUITexture blind, deliverance, securityGuard, victimNumber1, victimNumber2, detective, speedRun, backToReality, expert, theRidgeChronicle;
	public bool gotBlind, gotDeliverance, gotSecurityGuard, gotVictimNumber1, gotVictimNumber2, gotDetective, gotSpeedRun, gotBackToReality, gotExpert, gotTheRidgeChronicle;
	/// <summary>
	/// These mirror the PlayerPrefs keys: 1 once shown in any run, 0 otherwise, since GetInt
	/// returns 0 for a missing key.
	/// </summary>
	public int doneBlind, doneDeliverance, doneSecurityGuard, doneVictimNumber1, doneVictimNumber2, doneDetective, doneSpeedRun, doneBackToReality, doneExpert, doneTheRidgeChronicle;
	public string achievementName;
	public Rect newInset;
	/// <summary>
	/// 0 while no achievement is showing and 1 while one is; every selection check in Update
	/// requires 0.
	/// </summary>
	public int achievements;
	private PickUpCharacter script;
	private GameObject laptop;
	/// <summary>
	/// Appear's clock: waitTime counts seconds shown, speed grows at a quarter of that rate as the
	/// Lerp factor, and startTime keeps speed's value from the last frame of the slide-in.
	/// </summary>
	public float speed, startTime, waitTime;

	void Start () {
		// Each texture starts below -Screen.height/2 by its own height and left of Screen.width/2
		// by its width; for example a 1920 wide screen and a 256 wide texture give x 704. The size
		// is taken from blind, so all ten share one rectangle.
		newInset = new Rect (Screen.width / 2 - blind.pixelInset.width, Screen.height / -2 - blind.pixelInset.height, blind.pixelInset.width, blind.pixelInset.height);
		blind.pixelInset = newInset;
		deliverance.pixelInset = newInset;
		securityGuard.pixelInset = newInset;
		victimNumber1.pixelInset = newInset;
		victimNumber2.pixelInset = newInset;
		detective.pixelInset = newInset;
		speedRun.pixelInset = newInset;
		backToReality.pixelInset = newInset;
		expert.pixelInset = newInset;
		theRidgeChronicle.pixelInset = newInset;

		//Gets all playerprefs
		doneBlind = PlayerPrefs.GetInt("blind");
		doneDeliverance = PlayerPrefs.GetInt("deliverance");
		doneSecurityGuard = PlayerPrefs.GetInt("securityguard");
		doneVictimNumber1 = PlayerPrefs.GetInt("victimnumber1");
		doneVictimNumber2 = PlayerPrefs.GetInt("victimnumber2");
		doneDetective = PlayerPrefs.GetInt("detective");
		doneSpeedRun = PlayerPrefs.GetInt("speedrun");
		doneBackToReality = PlayerPrefs.GetInt("backtoreality");
		doneExpert = PlayerPrefs.GetInt("expert");
		doneTheRidgeChronicle = PlayerPrefs.GetInt("theridgechronicle");

		script = GetComponent<PickUpCharacter>();
	}

	//When player hits victim 1 or 2
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Victim1") {
			gotVictimNumber1 = true;
		}
		if (other.gameObject.tag == "Victim2") {
			gotVictimNumber2 = true;
		}
	}
	
	void Update () {

		// Looked up by path on every frame rather than cached in Start.
		laptop = GameObject.Find("/Computers/Laptop");
		CameraChange laptopUpdate = laptop.GetComponent<CameraChange>();

		if (RenderSettings.ambientLight.r ==  0.234f) {
			gotBackToReality = true;
		}

		//Player escaped the complex
		if (!script.timeActive) {
			// The run-end checks fire only once the timer stops; Expert also needs Back To Reality
			// earned earlier or in this same frame.
			gotDeliverance = true;
			if (gotBackToReality) {
				gotExpert = true;
			}
			if (!script.haveMap) {
				gotBlind = true;
			}
			if (script.timecount <= 600) {
				gotSpeedRun = true;
			}
		}

		//All notes found
		if (script.noteCount == 6) {
			gotDetective = true;
		}

		//All newspapers found
		if (script.newspaperCount == 3) {
			gotTheRidgeChronicle = true;
		}

		if (laptopUpdate.inCamera) {
			gotSecurityGuard = true;
		}

		//Each if checks if achievement has been gotten and is not blocked by another achievement. Once a player gets an achievement, the check will no longer proc as it is a playerpref.
		if (gotExpert && doneExpert == 0 && achievements == 0) {
			// The order of these checks is the priority: Expert beats Back To Reality, which beats
			// Speed Run, and so on down to Security Guard; the others wait until achievements
			// returns to 0.
			achievementName = "expert";
			achievements++;
		}
		if (gotBackToReality && doneBackToReality == 0 && achievements == 0) {
			achievementName = "backtoreality";
			achievements++;
		}
		if (gotSpeedRun && doneSpeedRun == 0 && achievements == 0) {
			achievementName = "speedrun";
			achievements++;
		}
		if (gotBlind && doneBlind == 0 && achievements == 0) {
			achievementName = "blind";
			achievements++;
		}
		if (gotDeliverance && doneDeliverance == 0 && achievements == 0) {
			achievementName = "deliverance";
			achievements++;
		}
		if (gotDetective && doneDetective == 0 && achievements == 0) {
			achievementName = "detective";
			achievements++;
		}
		if (gotTheRidgeChronicle && doneTheRidgeChronicle == 0 && achievements == 0) {
			achievementName = "theridgechronicle";
			achievements++;
		}
		if (gotVictimNumber1 && doneVictimNumber1 == 0 && achievements == 0) {
			achievementName = "victimnumber1";
			achievements++;
		}
		if (gotVictimNumber2 && doneVictimNumber2 == 0 && achievements == 0) {
			achievementName = "victimnumber2";
			achievements++;
		}
		if (gotSecurityGuard && doneSecurityGuard == 0 && achievements == 0) {
			achievementName = "securityguard";
			achievements++;
		}

		//Unites all achievements to check which one the player has just gotten.
		switch (achievementName) {
		// This switch runs every frame while achievementName is set, so Appear advances one frame
		// per Update; a null name matches no case.
		case "deliverance":
			Appear (deliverance, ref doneDeliverance);
			break;
		case "blind":
			Appear (blind, ref doneBlind);
			break;
		case "securityguard":
			Appear (securityGuard, ref doneSecurityGuard);
			break;
		case "victimnumber1":
			Appear (victimNumber1, ref doneVictimNumber1);
			break;
		case "victimnumber2":
			Appear (victimNumber2, ref doneVictimNumber2);
			break;
		case "detective":
			Appear (detective, ref doneDetective);
			break;
		case "speedrun":
			Appear (speedRun, ref doneSpeedRun);
			break;
		case "backtoreality":
			Appear (backToReality, ref doneBackToReality);
			break;
		case "expert":
			Appear (expert, ref doneExpert);
			break;
		case "theridgechronicle":
			Appear (theRidgeChronicle, ref doneTheRidgeChronicle);
			break;


		}
	}

	//Animation of Achievement
	void Appear (GUITexture achievement, ref int done) {
		// The rectangle computed on the previous frame is applied first, so the shown position
		// lags one frame behind the math below.
		achievement.pixelInset = newInset;
		waitTime += Time.deltaTime;
		speed += Time.deltaTime / 4;
		// speed reaches 1 after 4 seconds, fully raising the texture; Lerp clamps beyond that
		// until the 8 second mark.
		if (waitTime < 8f) {
			startTime = speed;
			newInset = new Rect(Screen.width / 2 - achievement.pixelInset.width, Mathf.Lerp(Screen.height / -2 - achievement.pixelInset.height, Screen.height / -2, speed), achievement.pixelInset.width, achievement.pixelInset.height);
		} 
		else if (waitTime >= 8 && waitTime < 14) {
			// Sliding back uses speed minus the frozen startTime (about 2), so the factor restarts
			// near 0 and reaches 1 around 12 seconds, leaving the texture hidden until 14.
			newInset = new Rect(Screen.width / 2 - achievement.pixelInset.width, Mathf.Lerp(Screen.height / -2, Screen.height / -2 - achievement.pixelInset.height, speed - startTime), achievement.pixelInset.width, achievement.pixelInset.height);
		} else {
			// After 14 seconds the timers and the lock are reset, the key held in achievementName
			// is saved as 1, and done, passed by ref, sets the matching field so its check stops
			// firing this session.
			achievements = 0;
			speed = 0;
			startTime = 0;
			PlayerPrefs.SetInt(achievementName, 1);
			done = 1;
			waitTime = 0;
			// Clearing the name stops the switch; any other pending achievement is picked on the
			// next Update.
			achievementName = null;
		}
	}
	
}
