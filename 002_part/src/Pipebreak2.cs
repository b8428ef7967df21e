/*
 * Each frame, while the player object exists, a ray is cast from the centre of the main camera's
 * view. Hitting the object named Pipe Break Trigger 2 within 4 units spawns the broken pipe, plays
 * the break and gas sounds and destroys the intact pipe.
 */
using UnityEngine;

[System.Serializable]
public class PipeBreak2 : MonoBehaviour {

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
				if (hit.transform.name == "Pipe Break Trigger 2"){
				
					breakpipe = true;
				}
				
			}
			
			if (breakpipe == true)
				{
				
				source.PlayOneShot(clip);
				
			Instantiate(pipebroken);
				
					breakpipe = false;
					// Stops further raycasts and spawns, so this runs only once.
					stopspawn = true;
				
				gassource.PlayOneShot(gasspewing);
				
					Destroy(pipe);
					
				}
				}
	
	}
	}
}
