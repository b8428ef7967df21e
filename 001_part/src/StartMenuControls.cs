/*
 * Shows a controls reference image over the start menu when this object is clicked, and hides the
 * other menu textures while it is up. OnGUI then draws two buttons. Back restores the menu, and
 * the second button swaps between the keyboard image and the Xbox image. The second button's label
 * names the image it will switch to, so it reads Xbox while the keyboard image is showing.
 */
using UnityEngine;

public class StartMenuControls : MonoBehaviour {
    public bool isControls = false;
    public GameObject play, options, exit, achievements, credits;
    public GUITexture controls, xboxControls;
    private string controlsName;


	void Start () {
        GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / 1.15f, Screen.height / 14.4f / 2f, Screen.width / 9.6f, Screen.height / 14.4f);
        // Both images get a half-screen rectangle that is offset by a quarter of the screen in
        // each direction, which centres them on their object's position.
        controls.pixelInset = new Rect(-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
        xboxControls.pixelInset = new Rect(-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
        controls.enabled = false;
        xboxControls.enabled = false;
        controlsName = "Xbox";
    }

    void OnMouseDown()
    {
        // Every opening starts on the keyboard image, so the label is reset to match it.
        controlsName = "Xbox";
        play.GetComponent<GUITexture>().enabled = false;
        options.GetComponent<GUITexture>().enabled = false;
        exit.GetComponent<GUITexture>().enabled = false;
        achievements.GetComponent<GUITexture>().enabled = false;
        gameObject.GetComponent<GUITexture>().enabled = false;
        credits.GetComponent<GUITexture>().enabled = false;
        controls.enabled = true;
        isControls = true;
    }

    void OnGUI()
    {
        if (isControls)
        {
            if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + Screen.height / 3.5f, 100, 30), "Back"))
            {
                play.GetComponent<GUITexture>().enabled = true;
                options.GetComponent<GUITexture>().enabled = true;
                exit.GetComponent<GUITexture>().enabled = true;
                achievements.GetComponent<GUITexture>().enabled = true;
                credits.GetComponent<GUITexture>().enabled = true;
                gameObject.GetComponent<GUITexture>().enabled = true;
                controls.enabled = false;
                xboxControls.enabled = false;
                isControls = false;
            }
            if (GUI.Button(new Rect(Screen.width / 2 +50, Screen.height / 2 + Screen.height / 3.5f , 100, 30), controlsName))
            {
                // The label also serves as the state: Xbox means the keyboard image is showing.
                if(controlsName == "Xbox")
                {
					controls.enabled = false;
					xboxControls.enabled = true;
					controlsName = "Keyboard";
				}
                else
                {
                    controls.enabled = true;
                    xboxControls.enabled = false;
                    controlsName = "Xbox";
                }

            }
        }
    }
}
