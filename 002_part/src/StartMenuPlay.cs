/*
 * Acts as the start menu's play button. A click, or holding joystick button 0 or 7, sets
 * isLoading, and the following Update brightens two hanging lamps, shows the loading texture,
 * hides every menu button and loads scene index 2.
 */
using UnityEngine;

[System.Serializable]
public class StartMenuPlay : MonoBehaviour
{
	public bool isLoading = false;
	
	public GUITexture loading;
	public Texture2D loading4;
	
	public GameObject exit;
	public GameObject options;
	public GameObject controls;
	public GameObject achievements;
	public GameObject credits;
	
	public virtual void Start()
	{
		Cursor.visible = true;
		Screen.lockCursor = false;
		// A square a quarter of the screen height wide, centred on the anchor. With integer
		// division, a 1080-pixel screen gives 270x270 offset by -135 each way.
		GetComponent<GUITexture>().pixelInset = new Rect(-Screen.height/4/2, -Screen.height/4/2, Screen.height/4, Screen.height/4);
	}
	
 	public virtual void OnMouseDown() { isLoading = true; }
	
	public virtual void Update()
	{
		if (isLoading == true)
		{
			(GameObject.Find ("/HangingLamp/Spotlight").GetComponent(typeof(Light)) as Light).intensity = 2;
			(GameObject.Find ("/HangingLamp/Point light").GetComponent(typeof(Light)) as Light).intensity = 2;
			
			loading.enabled = true;
			loading.texture = loading4;
			
			gameObject.GetComponent<GUITexture>().enabled = false;
			exit.GetComponent<GUITexture>().enabled = false;
			achievements.GetComponent<GUITexture>().enabled = false;
			options.GetComponent<GUITexture>().enabled = false;
			controls.GetComponent<GUITexture>().enabled = false;
			credits.GetComponent<GUITexture>().enabled = false;
			Application.LoadLevel(2);
		}
		else if (Input.GetKey(KeyCode.JoystickButton7) || Input.GetKey(KeyCode.JoystickButton0)) isLoading = true;
	}
}
