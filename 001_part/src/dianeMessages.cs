using UnityEngine;

public class dianeMessages : MonoBehaviour
{

    //Int playthrough represents certain audio message, initialises as the player data saved message int
    public int playthrough;

    //bool if player has entered trigger
    public bool hasEntered;

    //Declare all audio clips
    public AudioClip message1;
    public AudioClip message2;
    public AudioClip message3;
    public AudioClip message4;
    public AudioClip message5;

    //Array of audio sources
    private AudioSource[] source;


    /// <summary>
    /// A missing "message" key reads as 0, so the first visit plays message 1.
    /// </summary>
    void Start()
    {
        //Load the last played message number
        playthrough = PlayerPrefs.GetInt("message");
        //Get the two audio sources on this gameobject
        source = GetComponents<AudioSource>();
    }


    void OnTriggerEnter(Collider other)
    {
        //If the player has entered the trigger
        if (other.gameObject.tag == "Player")
        {
            // hasEntered is never reset here, so each instance plays only one message. The next
            // message plays on a later load.
            if (hasEntered == false)
            {
                //Add one to playthrough on every collision
                playthrough++;

                //Turn back to 1 on playthrough six
                if (playthrough == 6)
                {
                    playthrough = 1;
                }

                //Save the playthrough int to be player prefs for future playthroughs
                //If the player leaves and enters again it will play the next message.
                PlayerPrefs.SetInt("message", playthrough);

                // The number is saved before the clip plays, so the rotation advances even if
                // playback does not happen.
                switch (playthrough)
                {
                    //If playthrough equals 1, play message 1
                    case 1:
                        // Index 1 is the second AudioSource. The object needs at least two, and
                        // only the second plays these messages.
                        source[1].clip = message1;
                        break;
                    //If playthrough equals 2, play message 2
                    case 2:
                        source[1].clip = message2;
                        break;
                    //If playthrough equals 3, play message 3
                    case 3:
                        source[1].clip = message3;
                        break;
                    //If playthrough equals 4, play message 4
                    case 4:
                        source[1].clip = message4;
                        break;
                    //If playthrough equals 5, play message 5
                    case 5:
                        source[1].clip = message5;
                        break;
                }
                source[1].Play();

                hasEntered = true;
            }
        }





    }
}
