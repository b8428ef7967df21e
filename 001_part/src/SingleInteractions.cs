/*
 * Lets the player use lockers, cabinets, desk lamps and vents found by a short ray from rayEmit.
 * The ray also shows or hides a prompt texture. Interact starts a locker swing or cabinet slide by
 * adding the object to a list, with a parallel bool list recording its starting state. Update
 * moves each listed object at a fixed rate until it reaches its limit, then removes its entry from
 * both lists. Every part runs only while timeScale is 1 and the player from PickUpCharacter is not
 * dead.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SingleInteractions : MonoBehaviour {

	public GameObject rayEmit;
	/// <summary>
	/// lockers and lockersOpen are matched by index; entries are added together in Interact and
	/// removed together when a swing ends. The same rule applies to cabinets and cabinetsOpen.
	/// </summary>
	public List<GameObject> lockers;
	public List<bool> lockersOpen;
	
	public List<GameObject> cabinets;
	public List<bool> cabinetsOpen;
	
	public GUITexture eButton;
	
	public float fps;
	public PickUpCharacter script;
	
	/// <summary>
	/// Slots by index: 0 and 1 for locker starts, 2 and 3 for cabinets, 4 for lamps, 5 for vents.
	/// </summary>
	public AudioClip[] sounds = new AudioClip[6];
	
	void Start () {
		script = GetComponent<PickUpCharacter>();
		eButton.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Outside normal play, the whole update is skipped and the prompt is hidden.
		if(Time.timeScale == 1 && script.dead == false) {
			if(lockers.Count > 0) {
				for(int i = 0; i < lockers.Count; i++) {
					// Called every frame, so any paused locker or cabinet audio resumes as soon as
					// timeScale is back to 1.
					lockers[i].GetComponent<AudioSource>().UnPause();
				}
			}
			if(cabinets.Count > 0) {
				for(int i = 0; i < cabinets.Count; i++) {
					cabinets[i].GetComponent<AudioSource>().UnPause();
				}
			}
			if (Input.GetButtonDown("Pause")) {
				if(lockers.Count > 0) {
					for(int i = 0; i < lockers.Count; i++) {
						lockers[i].GetComponent<AudioSource>().Pause();
					}
				}
				if(cabinets.Count > 0) {
					for(int i = 0; i < cabinets.Count; i++) {
						cabinets[i].GetComponent<AudioSource>().Pause();
					}
				}
			}
			RaycastHit hit;
			Ray ray = new Ray(rayEmit.transform.position, rayEmit.transform.forward);
			
			// Only hits within 3.5 units along rayEmit's forward axis count.
			if(Physics.Raycast(ray, out hit,3.5f)){
				if(hit.collider.gameObject.tag == "Locker") {
					Interact("locker", hit.collider.gameObject);
				}
				else if(hit.collider.gameObject.tag == "Cabinet") {
					Interact("cabinet", hit.collider.gameObject);
				}
				else if(hit.collider.gameObject.tag == "DeskLamp") {
					Interact("lamp", hit.collider.gameObject);
				}
				else if(hit.collider.gameObject.tag == "BreakVent") {
					Interact("vent", hit.collider.gameObject);
				}
				else{
					eButton.enabled = false;
				}
			}
			else{
				eButton.enabled = false;
			}
			
			if(lockers.Count > 0) {
				// 65/fps equals 65 * deltaTime, a turn of 65 degrees per second regardless of
				// frame rate.
				fps = 1/Time.deltaTime;
				for(int i = 0; i < lockers.Count; i++) {
					// false means the locker started closed, near 0 degrees. Unity reports euler
					// angles from 0 to 360, so a y just below 0 reads as about 359. The door stops
					// once y falls to 250 or below and is still above 2: from 360 that is 110
					// degrees, about 1.7 seconds.
					if(lockersOpen[i] == false) {
						lockers[i].transform.localEulerAngles = new Vector3(lockers[i].transform.localEulerAngles.x, lockers[i].transform.localEulerAngles.y - 65/fps, lockers[i].transform.localEulerAngles.z);
						if(lockers[i].transform.localEulerAngles.y <= 250) {
							if (lockers[i].transform.localEulerAngles.y > 2) {
								lockers.Remove(lockers[i]);
								lockersOpen.RemoveAt(i);
							}
						}
					}
					
					else{
						// true means it started open. y rises at the same rate until it reads
						// between -2 and 2, which marks the closed position.
						lockers[i].transform.localEulerAngles = new Vector3(lockers[i].transform.localEulerAngles.x, lockers[i].transform.localEulerAngles.y + 65/fps, lockers[i].transform.localEulerAngles.z);
						if(lockers[i].transform.localEulerAngles.y >= -2) {
							if (lockers[i].transform.localEulerAngles.y <= 2) {
								lockers.Remove(lockers[i]);
								lockersOpen.RemoveAt(i);
							}
						}
					}
				}
			}
			
			if(cabinets.Count > 0) {
				fps = 1/Time.deltaTime;
				for(int i = 0; i < cabinets.Count; i++) {
					if(cabinetsOpen[i] == false) {
						// Slides 1.75 units per second. An opening cabinet stops at a local y of
						// 1.5 or more, and a closing one at 0.3 or less. The 1.2-unit travel takes
						// about 0.69 seconds.
						cabinets[i].transform.localPosition = new Vector3(cabinets[i].transform.localPosition.x, cabinets[i].transform.localPosition.y + 1.75f/fps, cabinets[i].transform.localPosition.z);
						if(cabinets[i].transform.localPosition.y >= 1.5f) {
							cabinets.Remove(cabinets[i]);
							cabinetsOpen.RemoveAt(i);
						}
					}
					
					else{
						cabinets[i].transform.localPosition = new Vector3(cabinets[i].transform.localPosition.x, cabinets[i].transform.localPosition.y - 1.75f/fps, cabinets[i].transform.localPosition.z);
						if(cabinets[i].transform.localPosition.y <= .3f) {
							cabinets.Remove(cabinets[i]);
							cabinetsOpen.RemoveAt(i);
						}
					}
				}
			}
		}
		else {
			eButton.enabled = false;
		}
		
	}
	
	/// <summary>
	/// The prompt shows whenever the ray hits a handled tag. An object is acted on only on the
	/// frame the Interact button goes down.
	/// </summary>
	private void Interact(string objectName, GameObject objectSeen) {
		eButton.enabled = true;
		if(Input.GetButtonDown("Interact")) {
			if(objectName == "locker"){
				// The Contains check stops a second press from adding a locker that is still
				// moving.
				if(lockers.Contains(objectSeen) == false){
					lockers.Add(objectSeen);
					// Closed means y within 2 degrees of 0. Because of the 0 to 360 reporting,
					// that includes 358 and above.
					if(objectSeen.transform.localEulerAngles.y >= -2 && objectSeen.transform.localEulerAngles.y <= 2 || objectSeen.transform.localEulerAngles.y >= 358) {
						objectSeen.GetComponent<AudioSource>().PlayOneShot(sounds[0]);
						lockersOpen.Add(false);
					}
					else if(objectSeen.transform.localEulerAngles.y <= 250 && objectSeen.transform.localEulerAngles.y > 2 || objectSeen.transform.localEulerAngles.y <= -110) {
						objectSeen.GetComponent<AudioSource>().PlayOneShot(sounds[1]);
						lockersOpen.Add(true);
					}
				}
			}
			
			else if(objectName == "cabinet"){
				if(cabinets.Contains(objectSeen) == false){
					cabinets.Add(objectSeen);
					// Cabinets at or below 0.3 count as closed and those at or above 1.5 as open.
					if(objectSeen.transform.localPosition.y <= .3f) {
						objectSeen.GetComponent<AudioSource>().PlayOneShot(sounds[2]);
						cabinetsOpen.Add(false);
					}
					else if(objectSeen.transform.localPosition.y >= 1.5f) {
						objectSeen.GetComponent<AudioSource>().PlayOneShot(sounds[3]);
						cabinetsOpen.Add(true);
					}
				}
			}
			
			else if(objectName == "lamp"){
				objectSeen.GetComponent<AudioSource>().PlayOneShot(sounds[4]);
				// Find with a slash matches a child by hierarchy path under an object with this
				// name. Each press flips both lights, so they stay in step.
				GameObject light = GameObject.Find (objectSeen.name + "/DeskLamp Light");
				GameObject bulb = GameObject.Find (objectSeen.name + "/desklampbulby");
				
				light.GetComponent<Light>().enabled = !light.GetComponent<Light>().enabled;
				
				bulb.GetComponent<Light>().enabled = !bulb.GetComponent<Light>().enabled;
			}
			else {
				// Reached here only for vents. The vent becomes a physics body with a push.
				// Retagging it stops the ray from matching it again, so it can be knocked loose
				// only once.
				objectSeen.GetComponent<AudioSource>().PlayOneShot(sounds[5]);
				objectSeen.GetComponent<Rigidbody>().isKinematic = false;
				objectSeen.GetComponent<Rigidbody>().AddForce(20, -5, -20);
				objectSeen.tag = "Untagged";
			}
		}
	}
}
