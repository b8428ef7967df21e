/*
 * Sizes its texture to the screen and quits the application when it is clicked.
 */
using UnityEngine;

public class StartMenuLegal : MonoBehaviour {


	void Start () {
        GetComponent<GUITexture>().pixelInset = new Rect(40f, Screen.height / 14.4f / 2f, Screen.width / 9.6f, Screen.height / 14.4f);
    }

    void OnMouseDown() {
        Application.Quit();
    }
}
