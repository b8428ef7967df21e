/*
 * Each frame, while the player object exists, casts a ray from the centre of the main camera's
 * view. When it hits the object named Pipe Break Trigger within 4 units, the broken pipe is
 * spawned, the break and gas sounds play and the intact pipe is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class PipeBreak : MonoBehaviour {

	public bool breakpipe= false;
	public GameObject pipe;
	public Transform pipebroken;
	public bool stopspawn = false;
	public AudioClip clip;
	public AudioSource source;
	
	public AudioClip gasspewing;
	public AudioSource gassource;

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	
		if (GameObject.Find("First Person Horror") != null)
		{
			Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));
			RaycastHit hit= new RaycastHit();
			
			if(!(stopspawn))
				{
			if (Physics.Raycast (ray, out hit, 4))
			{
				if (hit.transform.name == "Pipe Break Trigger"){
				
					breakpipe = true;
				}
				
			}
			
			if (breakpipe == true)
				{
				
				source.PlayOneShot(clip);
				
			Instantiate(pipebroken);
				
					breakpipe = false;
					// Blocks any further raycast or spawn, so the break happens once.
					stopspawn = true;
				
				gassource.PlayOneShot(gasspewing);
				
				Debug.Log("hi");
				Destroy(pipe);
					
				}
				}
	
	}
	}
}
