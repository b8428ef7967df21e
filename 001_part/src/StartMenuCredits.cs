/*
 * Plays a credits sequence when clicked: the menu textures hide, a full-screen texture fades to
 * black, and two text objects scroll upward. Update drives the whole sequence from elapsed time.
 * playCredits turns off either at the end or when Interact is pressed. On the next Update, texts,
 * timers and menu are all put back in one pass, guarded by hasReset.
 */
using UnityEngine;

public class StartMenuCredits : MonoBehaviour {
    public GameObject play, options, controls, exit, achievements, credits, credits2;
    public GUITexture endScreen;
    /// <summary>
    /// Starts true so that the reset branch in Update does nothing before the first click.
    /// </summary>
    public bool hasReset = true;
    public float fadeSpeed = 3.5f;
    public float scrollSpeed = 0.05f;
    public bool playCredits;
    public float waittime;
    float tColor, newTColor;
    private GUIText creditsText, credits2Text;

    void Start () {
        creditsText = credits.GetComponent<GUIText>();
        credits2Text = credits2.GetComponent<GUIText>();
        endScreen.color = Color.clear;
        GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / 1.15f, Screen.height / 15 * 12.75f, Screen.width / 8, Screen.width / 8 / 2);
    }
	
    
    void OnMouseDown()
    {
        hasReset = false;
        playCredits = true;
        gameObject.GetComponent<GUITexture>().enabled = false;
        play.GetComponent<GUITexture>().enabled = false;
        options.GetComponent<GUITexture>().enabled = false;
        controls.GetComponent<GUITexture>().enabled = false;
        exit.GetComponent<GUITexture>().enabled = false;
        achievements.GetComponent<GUITexture>().enabled = false;
    }
    
	void Update () {
		if(playCredits)
        {
            creditsText.enabled = true;
            credits2Text.enabled = true;

            waittime += Time.deltaTime;
            // The Lerp clamps at 1, so with a fadeSpeed of 3.5 the screen is fully black after 3.5
            // seconds.
            tColor += Time.deltaTime / fadeSpeed;
            endScreen.color = Color.Lerp(Color.clear, Color.black, tColor);
            if (waittime > 1.0)
            {
                creditsText.text = "DELIVERANCE by EXAMPLE STUDIO";
                creditsText.enabled = true;
                credits2Text.enabled = true;
                credits.transform.Translate(Vector2.up * Time.deltaTime * scrollSpeed);
                credits2.transform.Translate(Vector2.up * Time.deltaTime * scrollSpeed);
                // newTColor freezes at its value at 55 seconds, so tColor - newTColor restarts
                // from 0. The fade back to clear therefore also takes fadeSpeed seconds, ending
                // near 58.5 seconds with the defaults.
                if (waittime > 55f)
                {
                    endScreen.color = Color.Lerp(Color.black, Color.clear, tColor - newTColor);
                    if (endScreen.color == Color.clear)
                    {
                        playCredits = false;
                    }
                }
                else
                {
                    newTColor = tColor;
                }
            }
            // Skipping is ignored during the first second, before the text starts to move.
            if (Input.GetButtonDown("Interact") && waittime > 1.0)
            {
                playCredits = false;
            }
        }
        else if(hasReset == false)
        {
            waittime = 0;
            tColor = newTColor = 0f;
            endScreen.color = Color.clear;
            // Put both texts back at their starting heights, with the second one lower than the
            // first so that it trails it while scrolling.
            credits.transform.position = new Vector3(0.5f, -0.25f, 0);
            creditsText.enabled = false;
            credits2.transform.position = new Vector3(0.5f, -1, 0);
            credits2Text.enabled = false;
            gameObject.GetComponent<GUITexture>().enabled = true;
            play.GetComponent<GUITexture>().enabled = true;
            options.GetComponent<GUITexture>().enabled = true;
            controls.GetComponent<GUITexture>().enabled = true;
            exit.GetComponent<GUITexture>().enabled = true;
            achievements.GetComponent<GUITexture>().enabled = true;
            hasReset = true;
        }
    }
}
