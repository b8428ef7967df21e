using UnityEngine;

/// <summary>
/// Turns mouse look off on this object whenever time is stopped, which is how the pause menu
/// freezes time.
/// </summary>
[System.Serializable]
public class PauseMenuCam : MonoBehaviour {
	
	public MouseLook script;
	
	// Use this for initialization
	public void Start () {
		script = (MouseLook) GetComponent(typeof(MouseLook));
	}
	
	// Update is called once per frame
	public void Update () {
		if (Time.timeScale == 0)
			script.enabled = false;
		else
			script.enabled = true;
		
	}
}
