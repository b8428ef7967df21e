using UnityEngine;

/// <summary>
/// Turns the flashlight's light on and off with F. The hint text shows while there is no light to
/// see with.
/// </summary>
public class FlashlightToggle : MonoBehaviour {

	public GUIText flashlightText;
	// Set while the light flickers; the radio holds its volume meanwhile.
	public bool flicker;

	void Update () {
		if(Input.GetKeyDown(KeyCode.F))
		{
			GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
		}
		flashlightText.enabled = !GetComponent<Light>().enabled;
	}
}
