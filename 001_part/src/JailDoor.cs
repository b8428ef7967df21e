/*
 * Slides this door along z toward an open or closed stop, toggled by the player pressing E inside
 * its trigger. OnTriggerStay flips openDoor3 and plays the attached AudioSource, and Update reads
 * that flag each frame to move the door at speed units per second.
 */
using UnityEngine;

public class JailDoor : MonoBehaviour
{
    bool openDoor3;
    public float waittime;
    public float speed = 1;

    void Start()
    {
        openDoor3 = false;
        //open side door false = close 
    }

    void Update()
    {
        if (openDoor3)
        {
            if (transform.position.z < 1.925f)
            {
                transform.Translate(0, 0, (speed * Time.deltaTime));
            }

        }
        else if (!openDoor3)
        {
            if (transform.position.z > 0.05)
            {
                transform.Translate(0, 0, (speed * -Time.deltaTime));
            }
        }
    }
	void OnTriggerStay(Collider other) {
	//If the player stands at the door they can press E to open or close it
	if(other.gameObject.tag == "Player") {
	    // The timer grows only while the player stays inside. The 0.2 second gate stops one held E
	    // press from toggling the door on every physics step.
	    waittime += Time.deltaTime;
	if (Input.GetKey(KeyCode.E) && openDoor3 == false && waittime > 0.2f) {
		openDoor3 = true;
		waittime = 0f;
                GetComponent<AudioSource>().Play();
}
	else if(Input.GetKey(KeyCode.E) && openDoor3 == true && waittime > 0.2f) {
	        openDoor3 = false;
	        waittime = 0f;
                GetComponent<AudioSource>().Play();
}
}
}
}
