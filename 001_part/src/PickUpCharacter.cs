using UnityEngine;
using System.Linq;
using System;
using System.Collections;
using Random = UnityEngine.Random;
using System.Collections.Generic;

public class PickUpCharacter : MonoBehaviour {

	public int keyCount; //used for the town key - if it equals 1, you can get the picture and interact with kitchen doors
	public int noteCount; //used to store the number of notes & the newspaper - if it equals 6, you can get the picture and interact with night gaurd office doors
	public int newspaperCount; //used to hide the newspaper once picked up - if it equals 3, you can get the picture and interact with night gaurd office doors
	public GUITexture keyPicture;
	public GUITexture eButton;
	public GUITexture eButton2;
	public GUITexture reticle;
	public GUITexture bobbyPinPicture;
	public GUIText doorText2;
	public GUIText endTime;
	public GUIText time;
	public GUIText credits;
	public GUIText credits2;
	public GUIText mapText;
	public GUIText cellDoorText;
	public GUIText basementText;
	public GUIText keyText;
	public GUIText endDoorText;
	public GUIText objMapText;
	public GUIText batteryText;
	public GUIText batteryNum;
	public GUIText flipText;
	public GUITexture endScreen;
	public GUITexture map;
	public GUITexture note1;
	public GUITexture note2;
	public GUITexture note3;
	public GUITexture note4;
	public GUITexture note5;
	public GUITexture note6;

	public float bestTime;
	public float min;
	public float sec;
	public float fraction;
	public float noteTime;
	public float timecount;
	[HideInInspector] public float waitAnimation;
	public float walterWaitTime;
	public float starttime;
	public float waittime;

	public int batteryCount;

	public bool timeActive;
	public bool hasPicked;
	public bool audioDrop;
	public bool haveMap;
	public bool inBasement;
	public bool dead;
	public bool endGame;
	public bool isoMute;
	public bool chasemusic;
	public bool betterTime;
	public bool lookNote1;
	public bool lookNote2;
	public bool lookNote3;
	public bool lookNote4;
	public bool lookNote5;
	public bool lookNote6;
	public bool haveBobby;
	public bool objBasement;
	public bool objKey;
	public bool objEnd;
	public bool objMap;
	public bool objStartMap;
	public bool objBattery;
	public bool hasOpenedMap;
	public bool gotBattery;

	public float fadeSpeed = 13f;
	public float scrollSpeed = 0.05f;
	public AudioClip pageTurn;
	public Transform target;
	public Transform target2;
	public Texture backNote;
	public Color lerpedColor = Color.clear;
	public GameObject jailDoor;
	public GameObject moaning;
	[HideInInspector] public GameObject door;
	[HideInInspector] public GameObject walter;
	[HideInInspector] public GameObject Notes1;
	[HideInInspector] public GameObject Notes2;
	[HideInInspector] public GameObject Notes3;
	[HideInInspector] public GameObject Notes4;
	[HideInInspector] public GameObject Notes5;
	[HideInInspector] public GameObject Notes6;
	[HideInInspector] public GameObject radio;
	public GameObject door1;
	public GameObject door2;
	public GameObject[] newspapers = new GameObject[1]; //two items used for making object inactive after one is picked up - used for picture in the gaurd office
	public GameObject rayEmit;
	public GameObject convertCube;
	public GameObject table;
	public GameObject soloHand;
	public GameObject flashlight;
	public GameObject exacution;
	public Camera exacutionCamera;
	public Camera mainCamera;
	public MouseLook camScript;
	float tColor;
	Quaternion rotation;

	public Animator handAnimator;
	public AudioClip deathSound;
	public AudioSource deathAudio;
	[HideInInspector] public bool hittingSoundPlayed;

	void Start ()
	{
		door = GameObject.Find("Door_02"); //used in raycast for getting the y value of the kitchen doors
		radio = GameObject.Find("Radio");
		walter = GameObject.Find("NEWWALTERFINAL");
		Notes1 = GameObject.Find("Note1"); //used in raycast to store notes
		Notes2 = GameObject.Find("Note2");
		Notes3 = GameObject.Find("Note3");
		Notes4 = GameObject.Find("Note4");
		Notes5 = GameObject.Find("Note5");
		Notes6 = GameObject.Find("Note6");
		// PlayerPrefs returns 0 when nothing is saved, and the end sequence treats 0 as "no best
		// time yet".
		bestTime = PlayerPrefs.GetFloat("besttime"); //store what is currently the saved best time

		// Each note is sized from screen height only, so it keeps its shape on any aspect ratio.
		// At 1080 pixels high the note is 800 high and about 618 wide, and the negative half
		// offsets centre it on the texture's position.
		note1.pixelInset = new Rect(-(Screen.height/1.35f/1.2945f)/2, -(Screen.height/1.35f)/2, Screen.height/1.35f/1.2945f, Screen.height/1.35f); //sets note dimentions and position, more aspect friendly than the default stretch
		note2.pixelInset = new Rect(-(Screen.height/1.35f/1.2945f)/2, -(Screen.height/1.35f)/2, Screen.height/1.35f/1.2945f, Screen.height/1.35f);
		note3.pixelInset = new Rect(-(Screen.height/1.35f/1.2945f)/2, -(Screen.height/1.35f)/2, Screen.height/1.35f/1.2945f, Screen.height/1.35f);
		note4.pixelInset = new Rect(-(Screen.height/1.35f/1.2945f)/2, -(Screen.height/1.35f)/2, Screen.height/1.35f/1.2945f, Screen.height/1.35f);
		note5.pixelInset = new Rect(-(Screen.height/1.35f/1.2945f)/2, -(Screen.height/1.35f)/2, Screen.height/1.35f/1.2945f, Screen.height/1.35f);
		note6.pixelInset = new Rect(-(Screen.height/1.35f/1.2945f)/2, -(Screen.height/1.35f)/2, Screen.height/1.35f/1.2945f, Screen.height/1.35f);
		// The map is a square two thirds of the screen height, centred the same way. At 1080
		// pixels high it is 720 by 720.
		map.pixelInset = new Rect (-(Screen.height/1.5f)/2, -(Screen.height/1.5f)/2, Screen.height/1.5f, Screen.height/1.5f);

		keyCount = 0; //sets key count to 0 when the game is loaded
		// Counts seconds after the run ends and drives the end sequence at 3, 7, 12 and 82
		// seconds.
		waittime = 0; //used to count how long the game has been loaded - which is subracted from Time.time to give the actualy time
		noteTime = 0.5f;
		reticle.enabled = true; //sets the visibility of stuff to hidden or visible
		keyPicture.enabled = false;
		bobbyPinPicture.enabled = false;
		eButton.enabled = false;
		doorText2.enabled = false;
		batteryText.enabled = false;
		batteryNum.enabled = false;
		note1.enabled = false;
		note2.enabled = false;
		note3.enabled = false;
		note4.enabled = false;
		note5.enabled = false;
		note6.enabled = false;
		dead = false;
		betterTime = false;
		mapText.enabled = false;
		cellDoorText.enabled = false;
		basementText.enabled = false;
		keyText.enabled = false;
		endDoorText.enabled = false;
		objMapText.enabled = false;
		endTime.enabled = false;
		endScreen.color = lerpedColor;
		timeActive = true;
		time.enabled = false;
		map.enabled = false;
		starttime = Time.time; //starts counting the total time elapsed
		haveMap = false;
		credits.enabled = false;
		credits2.enabled = false;
		flipText.enabled = false;
		// Both pictures take their size from keyPicture's inset as set in the scene and are pushed
		// toward the bottom-left corner. The bobby pin is set first because the next line
		// overwrites keyPicture's inset, and its x and y would then be computed from the new
		// values.
		bobbyPinPicture.pixelInset = new Rect(Screen.width/-2+keyPicture.pixelInset.width/2, Screen.height/-2+keyPicture.pixelInset.height/2, keyPicture.pixelInset.width, keyPicture.pixelInset.height); //sets key pictures dimentions to fit the screens aspect
		keyPicture.pixelInset = new Rect(Screen.width/-2+keyPicture.pixelInset.width/2, Screen.height/-2+keyPicture.pixelInset.height/2, keyPicture.pixelInset.width, keyPicture.pixelInset.height);
		
	}

	void Update () //runs every frame
	{
		GameObject flashLight = GameObject.Find("/First Person Horror/Main Camera/handsanimations/Armature/Spotlight");
		FlashlightToggle flashScript = flashLight.GetComponent<FlashlightToggle>();
		GameObject CamScreen = GameObject.Find("/Computers/Laptop");
		CameraChange camInCamera = CamScreen.GetComponent<CameraChange>();

		// The battery count is shown only outside the laptop view, while alive, before the run
		// ends and after a first battery is picked up.
		if(!camInCamera.inCamera && dead == false && timeActive == true && gotBattery == true)
		{

			batteryNum.text = batteryCount.ToString();
			batteryNum.enabled = true;
		}
		else
		{
			batteryNum.enabled = false;
		}

		// Interaction raycasts only start once about 10 seconds of frame time have passed after
		// load.
		if(waitAnimation <= 10)
		{
			waitAnimation += Time.deltaTime;
		}
		else
		{
	    	Raycast(); //10 seconds after load, it chhecks if the point in the cameras middle is pointing towards a door (tag that it can interact with) or an object (tag thatit can interact with)
		}
		if(!dead) //if void Walter hasn't killed the player
		{
			if(camInCamera.inCamera == false && eButton.enabled != true && eButton2.enabled != true && timeActive == true) //if the camera isn't in the computer camera, it hides the reticle if pointing at a door or item and if the time has not yet stopped
			{
				reticle.enabled = true;
			}
			else
			{
				reticle.enabled = false;
			}

			if(Input.GetButtonDown("Reload"))
			{
				objBattery = true;
			}

			if(gotBattery == true)
			{
				if(objBattery == false) //objective visabilty
				{
					// The objective fades at 0.1 alpha per second, so from full alpha it is gone
					// after about 10 seconds. Once it is set to faded it never comes back.
					if(batteryText.color.a > 0) //gradually decreases the alpha, starting at 1, to give the appearance of fading out
					{
						batteryText.color = new Color (batteryText.color.r, batteryText.color.g, batteryText.color.b, batteryText.color.a - (Time.deltaTime *0.1f));
						batteryText.enabled = true;
						if(Input.GetButtonDown("Reload"))
						{
							objBattery = true;
						}
					}
					else //when fully faded, it stops trying to change the alpha and deactivates the objective
					{
						objBattery = true;
						batteryText.enabled = false;
					}
				}
				else //if the objective has set to faded, the text does not come back
				{
					batteryText.enabled = false;
					objBattery = true;
				}
			}

			// A battery hint that is still showing is ended early whenever the flashlight, cell
			// door or map hint is on screen, so two hints never overlap.
			if(flashScript.flashlightText.enabled == true || cellDoorText.enabled == true || objMapText.enabled == true) //if the players has no light to see with
			{
				if(batteryText.enabled == true)
				{
					objBattery = true;
				}
			}

			// Each later hint appearing marks the hint before it as finished. The basement hint
			// ends the map hint, the key hint ends the basement hint and the end door hint ends
			// the key hint.
			if(basementText.enabled == true) //if the player has opened the map even once, set all the remaining objectives to be faded out when the other objective conditions are met
			{
				objMap = true; //the other objectives are still not started yet
			}
			if(keyText.enabled == true)
			{
				objBasement = true;
			}
			if(endDoorText.enabled == true)
			{
				objKey = true;
			}
			
			if(objStartMap == true)
			{
				if(objMap == false)
				{
					if(objMapText.color.a > 0)
					{
						objMapText.color = new Color (objMapText.color.r, objMapText.color.g, objMapText.color.b, objMapText.color.a - (Time.deltaTime *0.1f));
						objMapText.enabled = true;
					}
					else
					{
						objMap = true;
						objMapText.enabled = false;
					}
				}
				else
				{
					objMapText.enabled = false;
				}
			}
			
			if(inBasement == true)
			{
				if(objKey == false)
				{
					if(keyText.color.a > 0)
					{
						keyText.color = new Color (keyText.color.r, keyText.color.g, keyText.color.b, keyText.color.a - (Time.deltaTime *0.1f));
						keyText.enabled = true;
					}
					else
					{
						objKey = true;
						keyText.enabled = false;
					}
				}
				else
				{
					keyText.enabled = false;
				}
			}
			
			
			if(keyCount == 1) //when the player has the key
			{
				table.GetComponent<AudioSource>().mute = false; //activate the noises on that table
				// The kitchen door counts as open at 135 degrees or more on local y. The radio
				// rises at 0.2 per second until it passes 0.85, and it only rises while the door
				// is below that angle and the flashlight is not flickering.
				if(door.transform.localEulerAngles.y < 135 && radio.GetComponent<AudioSource>().volume < 0.85 && flashScript.flicker == false && dead == false)
				{ //if the kitchen door is not open all the way, the volume of the audio on radio is not above 0.85 (I added it as the an initial volume value for the game was 1), the fliches are off, and void walter hasn't killed the player
					radio.GetComponent<AudioSource>().volume += Time.deltaTime*0.2f;
					//raise the volume on the radio sound
				}
				
				if(objEnd == false)
				{
					if(endDoorText.color.a > 0)
					{
						endDoorText.color = new Color (endDoorText.color.r, endDoorText.color.g, endDoorText.color.b, endDoorText.color.a - (Time.deltaTime *0.1f));
						endDoorText.enabled = true;
					}
					else
					{
						objEnd = true;
						endDoorText.enabled = false;
					}
				}
				else
				{
					endDoorText.enabled = false;
				}
			}
			else if(flashScript.flicker == false && dead == false) //if the player does not have the key, the flicker is off and void Walter hasn't killed the player
			{
				if(Input.GetKey(KeyCode.LeftControl)) //if the player is sneaking
				{
					// Without the key, crouching pulls the radio down toward 0.075 and standing
					// brings it up toward 0.15, both at 0.05 per second.
					if(radio.GetComponent<AudioSource>().volume >= 0.075f)
					{
						radio.GetComponent<AudioSource>().volume -= Time.deltaTime*0.05f;
					}
				}
				else //if the player is not sneaking
				{
					if(radio.GetComponent<AudioSource>().volume <= 0.15f)
					{
						radio.GetComponent<AudioSource>().volume += Time.deltaTime*0.05f;
					}
				}
			}
			
			if(door.transform.localEulerAngles.y < 135) //if the door is closed
			{
				// With the key and the door closed, the radio pitch swings as a loop. While
				// audioDrop is set it falls at 0.05 per second down to -1.2. It then rises at 0.07
				// per second while below 0.7, and audioDrop is set again once it reaches 0.7.
				// Picking up the key sets audioDrop, so the loop starts by falling.
				if(audioDrop == true && radio.GetComponent<AudioSource>().pitch > -1.2 && keyCount == 1 && dead == false)
				{ //the pitch is high and is lowering & void walter hasn't killed the player
					radio.GetComponent<AudioSource>().pitch -= Time.deltaTime*0.05f;
				}
				else if(audioDrop == true && radio.GetComponent<AudioSource>().pitch <= -1.2 && keyCount == 1 && dead == false)
				{
					audioDrop = false; //once it reaches the lowest pitch, the audio drop is flipped
				}
				else if(audioDrop == false && radio.GetComponent<AudioSource>().pitch < 0.7 && keyCount == 1 && dead == false)
				{ //if the pitch is below 0.7 , it raises the pitch
					radio.GetComponent<AudioSource>().pitch += Time.deltaTime*0.07f;
				}
				else if(audioDrop == false && radio.GetComponent<AudioSource>().pitch >= 0.7 && keyCount == 1 && dead == false)
				{ //if the pitch is above 0.7 to stop the radio from sounding like Alvin & the chipmunks
					audioDrop = true;  //flips the audio drop when at peak pitch so it loops and continues lowering and raising
				}
			}
		}

		// Notes and the timer only advance while the game runs at normal speed, so a pause freezes
		// both.
		if(Time.timeScale == 1)//if the timescale is to 1
		{
			// Only one note is handled per frame, in order from 1 to 6, and the first lookNote
			// flag that is set wins.
			if(lookNote1 == true) //bools per note so you interact with note while looking at it
			{
				note1.enabled = true; //shows the note
				noteTime += Time.deltaTime; //starts counting seconds for interaction since first EVER sees key press or it would close instantly
				// The 0.5 second guard stops the same press that opened the note from closing it.
				// The pickup resets noteTime to 0 for this reason.
				if(Input.GetButtonDown("Interact") && noteTime >= 0.5f)
				{ //if the player presses E and 0.5 seconds has passed- hides the name note adds to note count, etc
					noteCount++;
					GetComponent<AudioSource>().PlayOneShot(pageTurn,0.2f);
					note1.enabled = false;
					lookNote1 = false;
					noteTime = 0;
				}
			}
			else if(lookNote2 == true) //same as note1
			{
				note2.enabled = true;
				noteTime += Time.deltaTime;
				if(Input.GetButtonDown("Interact") && noteTime >= 0.5f)
				{
					objStartMap = true;
					noteCount++;
					GetComponent<AudioSource>().PlayOneShot(pageTurn,0.2f);
					note2.enabled = false;
					lookNote2 = false;
					noteTime = 0;
				}
			}
			else if(lookNote3 == true)//same as note1
			{
				note3.enabled = true;
				noteTime += Time.deltaTime;
				if(Input.GetButtonDown("Interact") && noteTime >= 0.5f)
				{
					noteCount++;
					GetComponent<AudioSource>().PlayOneShot(pageTurn,0.2f);
					note3.enabled = false;
					lookNote3 = false;
					noteTime = 0;
				}
			}
			else if(lookNote4 == true)//same as note1
			{
				note4.enabled = true;
				noteTime += Time.deltaTime;
				if(Input.GetButtonDown("Interact") && noteTime >= 0.5f)
				{
					noteCount++;
					GetComponent<AudioSource>().PlayOneShot(pageTurn,0.2f);
					note4.enabled = false;
					lookNote4 = false;
					noteTime = 0;
				}
			}
			else if(lookNote5 == true)//same as note1 - uses "Input.GetButton" is instead because holding a key is necessary to continue story
			{
				note5.enabled = true;
				noteTime += Time.deltaTime;
				if(Input.GetButton("Interact") && noteTime >= 0.5f)
				{
					noteCount++;
					GetComponent<AudioSource>().PlayOneShot(pageTurn,0.2f);
					note5.enabled = false;
					lookNote5 = false;
					noteTime = 0;
				}
			}
			else if(lookNote6 == true)//same as note1
			{
				note6.enabled = true;
				noteTime += Time.deltaTime;
				// Note 6 takes two presses. The first swaps its texture to backNote and resets the
				// timer, and the second closes it and counts it. Once swapped, the texture stays
				// on backNote.
				if(note6.texture != backNote)//if interacting with note 6 and its not already the back of the note (thats a texture that you flip to when first grabbed the note)
				{
					flipText.enabled = true;//flip text appears down at the bottom
					if(Input.GetButton("Interact") && noteTime >= 0.5f)//flips notes texture to the back of note
					{
						GetComponent<AudioSource>().PlayOneShot(pageTurn,0.2f);
						note6.texture = backNote;
						noteTime = 0;
					}
				}
				else//if already transition to back of note
				{
					flipText.enabled = false;//flip text goes away
					if(Input.GetButton("Interact") && noteTime >= 0.5f)//same as note1
					{
						noteCount++;
						GetComponent<AudioSource>().PlayOneShot(pageTurn,0.2f);
						note6.enabled = false;
						lookNote6 = false;
						noteTime = 0;
					}
				}
			}

			if(timeActive == true) //while the player has not gotten the key and entered the safehouse
			{
				// Worked example: a timecount of 125.37 gives min 2, sec 5 and fraction 3, which
				// shows as "02:05:03".
				timecount = Time.time - starttime; //counts the total time elapsed
				min = Mathf.Floor(timecount / 60);
				sec = Mathf.Floor(timecount % 60);
				fraction = Mathf.Floor((timecount * 10) % 10);

			}
			else //once the player has found the key and entered the safehouse
			{
				table.GetComponent<AudioSource>().volume -= Time.deltaTime*0.2f; //decreases the volume on that table which pretains to a radio on it
				// This check is made every frame after the run ends. bestTime keeps the value read
				// at load, so the saved value is the final timecount.
				if(timecount < bestTime || bestTime == 0)
				{
					PlayerPrefs.SetFloat("besttime", timecount);
					betterTime = true;
					//saves time elapsed as new best time
				}
				
				waittime += Time.deltaTime; //begins counting wait time

				if(waittime > 3) //if waittime has exceded 3 seconds
				{
					// After 3 seconds the end screen fades from clear to black over fadeSpeed
					// seconds, which is 13 by default.
					tColor += (Time.deltaTime / fadeSpeed);
					endScreen.color = Color.Lerp (Color.clear, Color.black, tColor); //slowly fades in, picture of door
				}

				if(waittime > 7) //if waittime has exceded 7 seconds
				{
					endTime.text = string.Format("{0:00}:{1:00}:{2:00}", min, sec, fraction); //displays total time elapsed, converted from seconds to min:sec:frac
					endTime.enabled = true;
					time.enabled = true;
					// The player's own AudioSource is removed here. Later note or pickup sounds
					// from this object rely on it being present.
					Destroy(GetComponent<AudioSource>());
					if(betterTime == true)
					{
						time.text = "*New Best Time*\n\nTime:\n";
					}
					//set up endgame objects and vaules to be gradually scrolled up and off the screen 
				}

				if(waittime > 12) //if waittime has exceded 12 seconds
				{ 
					endTime.transform.Translate( Vector2.up * Time.deltaTime * scrollSpeed ); 
					time.transform.Translate( Vector2.up * Time.deltaTime * scrollSpeed );
					credits.text = "DELIVERANCE by CALVINIA GAMES";
					credits.enabled = true;
					credits2.enabled = true;
					credits.transform.Translate( Vector2.up * Time.deltaTime * scrollSpeed );
					credits2.transform.Translate( Vector2.up * Time.deltaTime * scrollSpeed );
					//begin scrolling results and text objects, have elapsed time review
				}

				// At 82 seconds every object except the one named "Steam" is destroyed, and then
				// scene index 1 is loaded.
				if(waittime > 82) //if waittime has exceded 82 seconds
				{
					GameObject[] obj = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[]; //finds all gameobjects

					for (int i = 0; i < obj.Length; i++) //going through all objects
					{
						if (obj[i] != GameObject.Find("Steam") ) //as long as it isn't the Steam gameobject - then delete all the other gameobjects
						{
							Destroy (obj[i].gameObject);
						}
					}
					//play menu sequence again
					Application.LoadLevel(1);
				}
			}
		}

		if(camInCamera.inCamera == true) //when in computer camera
		{
			// An x of 29 puts the converted cube in view of the laptop camera, and an x of 30
			// takes it out.
			convertCube.transform.position = new Vector3(29, convertCube.transform.position.y, convertCube.transform.position.z); //move the 3d converted cube so player can see cube
		}
		else //when not in computer camera
		{
			convertCube.transform.position = new Vector3(30, convertCube.transform.position.y, convertCube.transform.position.z); //move the 3d converted cube so player cannot see cube
		}

		if(haveMap == true)
		{
			mapText.text = "PRESS \"TAB\" TO OPEN THE MAP";//map text needs to be assigned a string first
			if(hasOpenedMap == false)
			{	
				mapText.enabled = true;//if player hasn't opened map display text - shown once at the start of the game
			}
			if(Time.timeScale == 1)//if the game is on (not paused)
			{
				// The map opens only while TAB is held and no note is open. Releasing TAB hides it
				// again.
				if(Input.GetButton("Map") && lookNote1 == false && lookNote2 == false && lookNote3 == false && lookNote4 == false && lookNote5 == false && lookNote6 == false)//as long as not reading notes or paused
				{
					map.enabled = true;//show the map
					hasOpenedMap = true;//player has opened map, so stop the initial objective appearance
					mapText.enabled = false; //all the time while pressing "TAB" so disable the map initial objective appearance
					basementText.enabled = false; // ^^^
				}
				else
				{
					map.enabled = false;//dont show map
					if(hasOpenedMap == true)//if the player has opened the map before
					{
						if(objBasement == false)
						{
							if(basementText.color.a > 0)//fade it out when not in use, giving appearnce of just popping quickly into sight
							{
								basementText.color = new Color (basementText.color.r, basementText.color.g, basementText.color.b, basementText.color.a - (Time.deltaTime *0.1f));
								basementText.enabled = true;
							}
							else
							{
								objBasement = true; //if its faded too much, say they are skipped for this next objective
								basementText.enabled = false;
							}
						}
						else
						{
							basementText.enabled = false;
						}
					}
				}
			}
			else //if the game is paused
			{
				map.enabled = false;//cant see map
			}



		}

		if(dead == true)//when killed by void walter
		{
			reticle.enabled = false;//stop reticle
			note1.enabled = false;//hide notes
			note2.enabled = false;
			note3.enabled = false;
			note4.enabled = false;
			note5.enabled = false;
			note6.enabled = false;
			objBasement = true; //dont need them anymore
			objKey = true;
			objEnd = true;
			if(camInCamera.inCamera == false)//if player has closed computer camera
			{
				walterWaitTime += Time.deltaTime;//begin death sequence and count the seconds
				// An exact comparison is used here. Black is assigned directly in the 1.15 to 2
				// second window below, so the match is reached then.
				if(endScreen.color == Color.black)//if screen is now full black
				{
					walter.GetComponent<AudioSource>().volume = 0;//disable void walter's audio
				}
				else//raise the voodoo volume towards max
				{
					walter.GetComponent<AudioSource>().pitch += Time.deltaTime*0.15f;
					walter.GetComponent<AudioSource>().volume += Time.deltaTime*0.15f;
				}
				// For the first half second the player is turned toward Walter, using target
				// upstairs and target2 in the basement. The 0.5 to 1.15 second gap holds still
				// before the screen cuts to black.
				if(walterWaitTime < 0.5f)//first seconds of death
				{
					if(inBasement == false) //if not in the basement look at his sitting position (sits fast, so it needs to be checking moment by moment)
					{
						rotation = Quaternion.LookRotation (target.position - transform.position);
						transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime*6);
					}
					else //if in the basement look at his target position
					{
						rotation = Quaternion.LookRotation (target2.position - transform.position);
						transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime*6);
					}
				}
				else if(walterWaitTime >= 1.15f && walterWaitTime < 2)
				{
					endScreen.color = Color.black; //quickly adds a fullblack color to the endscreen to hide map & existing game features
					if(hittingSoundPlayed == false)
					{
						deathAudio.PlayOneShot(deathSound);//as long as the sound hasn't been played
						hittingSoundPlayed = true;
					}
					mapText.enabled = false;//hide map if open be so it cant be read while death sequence plays
				}
				else if(walterWaitTime > 10)//wait for 10 seconds
				{
					// The integer Random.Range excludes its upper bound, so it returns 1 to 4 and
					// the execution screen has a 1 in 4 chance.
					int ii = Random.Range(1, 5); //1 in 4 chance
					if(ii == 1) //1 will equal chosing the exacution screen
					{
						Destroy(reticle);//hide reticle
						exacution.SetActive(true);//start exacution screen
						exacutionCamera.enabled = true;//enables the audio for that screen
						moaning.SetActive(false);//starting exacution music
						mainCamera.enabled = false;//disable the main camera
						// Disabling the player ends this Update, so the sequence does not run
						// again.
						gameObject.SetActive(false);//finish the death sequence
					}
					else//any other number reloads the menu
					{
						GameObject[] obj = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[]; //finds all gameobjects
						
						for (int i = 0; i < obj.Length; i++)//going through all objects
						{
							if (obj[i] != GameObject.Find("Steam") ) //as long as it isn't the Steam gameobject - then delete all the other gameobjects
							{
								Destroy (obj[i].gameObject);
							}
						}
						//play menu sequence again
						Application.LoadLevel(1);
					}
				}
			}
		}
	}
	
	void Raycast () //function when the Raycast function is called
	{
		GameObject Computer = GameObject.Find("/Computers/Laptop"); //declares variable from the GameObject
		CameraChange camScript = Computer.GetComponent<CameraChange>();//equals the camscript to the CameraChange script & melds the objects gameobject with a gameobject in teh scene
		
		RaycastHit point; //starting forward and going and within 3.5f units
		Ray ray = new Ray(rayEmit.transform.position, rayEmit.transform.forward);
		// The reach is 3.5 units from rayEmit's forward axis, and nothing is checked while
		// timeScale is 0.
		if(Physics.Raycast(ray, out point, 3.5f) && Time.timeScale > 0)
		{ //if the rayEmit is pointed at something within that range and the game is not paused
			if(point.collider.tag == "Radio")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//turns on and off the dialogue radio sound
					isoMute = !isoMute;
					radio.GetComponent<AudioSource>().mute = true; //gets rid of the overlapping audio sound
					
				}
			}
			else if(point.collider.tag == "Newspaper")
			{
				// The array starts with one slot and keeps one empty slot ready until three
				// newspapers are stored. A newspaper that is already stored breaks out of the loop
				// and is not counted twice. Worked example: a third new paper brings
				// newspaperCount to 3, and no fourth slot is added.
				for(int i = 0; i < newspapers.Length; i++) //for each newspaper, if one is missing, set the array to = the name of the one add one to the count of two in total. this is used later to make it inactive
				{
					if(point.collider.gameObject != newspapers[i]) //if the newspaper is not found, 
					{
						if(newspapers[i] == null)
						{
							newspaperCount++;
							newspapers[i] = point.collider.gameObject;
							if(newspaperCount < 3)
							{
								System.Array.Resize<GameObject>(ref newspapers, newspapers.Length + 1);
							}
							break;
						}
					}
					else //if the newspaper is found
						break;
				}
			}

			else if(point.collider.tag == "Battery")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the battery interaction
					handAnimator.SetBool("pickup", true); //player hand animation
					StartCoroutine(WaitPickUp(point.transform.gameObject)); //using coroutines to get animation frames and give an idle frame for each action, such as unlockin the door - in this case, waits for the animation before destroying the item
				}
			}
			else if(point.collider.tag == "Flashlight")
			{
				eButton.enabled = true;
				// GetButton is used here, so holding Interact retries every frame. hasPicked stops
				// a second lockpick once the first has started.
				if(Input.GetButton("Interact"))
				{
					if(haveBobby == true)
					{
						if(hasPicked == false)
						{
							handAnimator.SetBool("lockpick", true); //player hand animation
							StartCoroutine(WaitAnimation(5, "lock")); //43 - 45 frames for lockpick animation
							hasPicked = true;
						}
					}
					else if(objMapText.enabled == false)
					{
						cellDoorText.enabled = true; //displays text saying they need a lockpick
					}
				}
			}
			else if(point.collider.tag == "Note1")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the note 1 interaction
					handAnimator.SetBool("pickup", true);
					noteTime = 0f;//resets the delay time for reading notes, since this is the first key interaction that shows the note
					StartCoroutine(WaitPickUp(Notes1));
				}
			}
			else if(point.collider.tag == "Note2")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the note 2 interaction
					handAnimator.SetBool("pickup", true);
					noteTime = 0f;
					StartCoroutine(WaitPickUp(Notes2));
				}
			}
			else if(point.collider.tag == "Note3")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the note 3 interaction
					handAnimator.SetBool("pickup", true);
					noteTime = 0f;
					StartCoroutine(WaitPickUp(Notes3));
				}
			}
			else if(point.collider.tag == "Note4")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the note 4 interaction
					handAnimator.SetBool("pickup", true);
					noteTime = 0f;
					StartCoroutine(WaitPickUp(Notes4));
				}
			}
			else if(point.collider.tag == "Note5")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the note 5 interaction
					handAnimator.SetBool("pickup", true);
					noteTime = 0f;
					StartCoroutine(WaitPickUp(Notes5));
				}
			}
			else if(point.collider.tag == "Note6")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the note 6 interaction
					handAnimator.SetBool("pickup", true);
					noteTime = 0f;
					StartCoroutine(WaitPickUp(Notes6));
				}
			}
			else if(point.collider.tag == "Map")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the map 
					handAnimator.SetBool("pickup", true);
					GameObject pickupitem1 = GameObject.Find("3dmap"); //declares just the 3d converted map not the whole group with all the maps
					StartCoroutine(WaitPickUp(pickupitem1)); //do the following (with all the pickups for this script) once that animation is finished
				}
			}
			else if(point.collider.tag == "PickUp")
			{
				eButton.enabled = true;
				// The key can only be taken while keyCount is below 1, so the count never goes
				// past 1.
				if(keyCount < 1 && Input.GetButtonDown("Interact"))
				{ //restricts key count to 1 so she can't carry 50 keys or any forseeable amount of keys by not assigning a total limit
					handAnimator.SetBool("pickup", true);
					GameObject pickupitem2 = GameObject.Find("RealKey");
					audioDrop = true;
					StartCoroutine(WaitPickUp(pickupitem2));
				}
			}
			else if(point.collider.tag == "Camera")
			{
				if(camScript.inCamera == false) //if not in the camera view
				{
					eButton.enabled = true; //display the e button
				}
				else
				{
					eButton.enabled = false; //dont display the e button
				}
				camScript.inRange = true; //display the outline of the computer
			}
			else if(point.collider.tag == "LonelyFlashlight")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the flashlight interaction
					handAnimator.SetBool("pickup", true);
					GameObject pickupitem3 = GameObject.Find("LonelyFlashlight");
					StartCoroutine(WaitPickUp(pickupitem3));
				}
			}
			else if(point.collider.tag == "Door")
			{
				if(timeActive == true)
				{
					eButton.enabled = true;
					if(Input.GetButtonDown("Interact"))
					{
						if(keyCount == 1)
						{
							keyPicture.enabled = false;
							endGame = true;
							Door1 door1Script = door1.GetComponent<Door1>();
							Door2 door2Script = door2.GetComponent<Door2>();
							door1Script.openDoor = true;
							door2Script.openDoor = true;
							// Stopping time is what starts the end sequence in Update, and it also
							// stops the door from being interacted with again.
							timeActive = false;//after the doors are opened, the time stops
						}
						else
						{
							doorText2.enabled = true;
						}
					}
				}
			}

			else if(point.collider.tag == "Bobby")
			{
				eButton.enabled = true;
				if(Input.GetButtonDown("Interact"))
				{//grabbing the bobby interaction
					handAnimator.SetBool("pickup", true);
					StartCoroutine(WaitPickUp(point.transform.gameObject));
				}
			}
			
			else //if nothing enabled e button or done an interaction, then turn off most things
			{
				doorText2.enabled = false;
				cellDoorText.enabled = false;
				eButton.enabled = false;
				handAnimator.SetBool("pickup", false);
				handAnimator.SetBool("lockpick", false);
				if(camScript.inCamera == false && dead == false)
				{
					camScript.inRange = false;
				}
			}
		}
		else //turn off most things
		{
			doorText2.enabled = false;
			cellDoorText.enabled = false;
			eButton.enabled = false;
			if(camScript.inCamera == false && dead == false)
			{
				camScript.inRange = false;
			}
		}
	}

	/// <summary>
	/// The item is handled and destroyed about one second after the press, once the pickup
	/// animation is done. Movement is locked for the same second by WaitAnimation.
	/// </summary>
	IEnumerator WaitPickUp(GameObject item)
	{ //this is how I defined how to disable the script controls of the player during an animation
		StartCoroutine(WaitAnimation(1f, "nothing"));
		yield return new WaitForSeconds (1f);
		handAnimator.SetBool("pickup", false);
		eButton.enabled = false;
		if(item == null) //a second press on the same item finds it already taken by the first
			yield break;
		if(item.name.Contains("Note")) //give the specific note the enable function
		{
			GetComponent<AudioSource>().PlayOneShot(pageTurn,0.2f);
			// The note number is read from the last character of the object's name, so note
			// objects must end in a digit from 1 to 6.
			switch(item.name.Substring(item.name.Length-1))
			{
			case("1"): lookNote1 = true; break;
			case("2"): lookNote2 = true; break;
			case("3"): lookNote3 = true; break;
			case("4"): lookNote4 = true; break;
			case("5"): lookNote5 = true; break;
			case("6"): lookNote6 = true; break;
			}
		}
		if(item.name == "3dmap")//used in enabling the map and moving the cube for the computer screen view of the miniature map
		{
			convertCube.transform.position = new Vector3(convertCube.transform.position.x, convertCube.transform.position.y, -15f); //3d converted map moves to the cameras postion - quick and easy
			haveMap = true;
		}
		else if(item.name == "Battery" || item.name == "Battery(Clone)")
		{
			batteryCount++;
			gotBattery = true;
		}
		else if(item.name == "RealKey")//increases key count by one and shows the key picture
		{
			keyCount++;
			keyPicture.enabled = true;
		}
		else if(item.name == "bobbypin")//marks the lockpick as held and shows its picture
		{
			haveBobby = true;
			bobbyPinPicture.enabled = true;
		}
		else if(item.name == "LonelyFlashlight")//activates flashlight and solohand
		{
			soloHand.SetActive(true);
			flashlight.SetActive(true);
		}
		
		Destroy(item);
	}



	/// <summary>
	/// Locks the view and movement for timeLimit seconds and then unlocks them. Passing "lock" also
	/// opens the cell door at the end.
	/// </summary>
	IEnumerator WaitAnimation(float timeLimit, string hitName)
	{// allows to stop movement / interactions during animations
		gameObject.GetComponent<MouseLook>().noLook = true;
		camScript.noLook = true;
		gameObject.GetComponent<Movement>().enabled = false;
		gameObject.GetComponent<CharacterMotor>().enabled = false;
		gameObject.GetComponentInChildren<CrouchCamera>().enabled = false;
		yield return new WaitForSeconds (timeLimit);
		if(hitName == "lock") //since the function is waiting for the amount declared in its use to finish before running this code, we can use hitName to assign updating animations
		{
			bobbyPinPicture.enabled = false;
			handAnimator.SetBool("lockpick", false);
			cellDoorText.enabled = false;
			// Widening the hinge to plus or minus 120 degrees frees the door, and the small push
			// starts it swinging.
			JointLimits limits = jailDoor.GetComponent<HingeJoint>().limits;
			limits.min = -120;
			limits.max = 120;
			jailDoor.GetComponent<HingeJoint>().limits = limits;
			jailDoor.GetComponent<Rigidbody>().AddForce(10,0,0);
			hasPicked = true;
			// Untagging the lock stops the ray from offering the lockpick again.
			GameObject.Find(jailDoor.name + "/lock").tag = "Untagged";
		}

		gameObject.GetComponent<MouseLook>().noLook = false;
		camScript.noLook = false;
		gameObject.GetComponent<Movement>().enabled = true;
		gameObject.GetComponent<CharacterMotor>().enabled = true;
		gameObject.GetComponentInChildren<CrouchCamera>().enabled = true;
	}

	void OnTriggerEnter(Collider other) //when the player enters a collider - it checks the tag of that object - you need a collider to be set as a trigger if it doesn't have a rigidbody component on the object
	{
		// StandUp2 marks leaving the basement and StandUp marks entering it. Entering also starts
		// the key hint.
		if(other.gameObject.tag == "StandUp2")
		{
			inBasement = false;
		}
		else if(other.gameObject.tag == "StandUp")
		{
			inBasement = true;
			keyText.enabled = true;//start objectives
		}
		if(other.gameObject.tag == "Walter")//if the player is found by void walter
		{
			dead = true;
		}
		// Chase music stays on only until the player enters a trigger that is not RealWalter.
		if(other.gameObject.tag == "RealWalter")
		{
			chasemusic = true; //turn on music
		}
		else
		{
			chasemusic = false;
		}
	}
}
