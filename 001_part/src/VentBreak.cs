using UnityEngine;

public class VentBreak : MonoBehaviour
{

    //bool True if player has entered the vent's trigger
    //bool False if player has not entered the vent's trigger
    bool BreakVent;

    //bool True if breaking vent has been played once
    //bool False if breaking vent has not been played once
    bool BreakOnce;

    /// <summary>
    /// Only the first player contact counts. Turning off kinematic hands the lid to physics so it
    /// can fall.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && BreakOnce == false)
        {
            GetComponent<Rigidbody>().isKinematic = false;
            BreakVent = true;
        }
    }

    /// <summary>
    /// BreakOnce makes the move and sound happen only once, even though BreakVent stays true.
    /// </summary>
    void Update()
    {
        //If player has entered the vents trigger  and breaking vent has not been played
        if (BreakVent == true && BreakOnce == false)
        {

        	//Move Broken Vent lid down to look like it has been knocked off
            this.transform.Translate(0, .1f, 0);

            //Play sound of vent being knocked off
            GetComponent<AudioSource>().Play();

            //Make Break Once true meaning that the breaking sound has been played
            BreakOnce = true;

        }

    }
}
