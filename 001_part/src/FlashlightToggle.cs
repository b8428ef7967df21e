using UnityEngine;

/// <summary>
/// Turns the flashlight's light on and off with F while it has charge. A full charge gives 300
/// seconds of light and drains only while the light is on; in its last 30 seconds the light
/// flickers, and when it runs out the light goes out until Reload puts in one of the batteries
/// the player picked up. The hint text shows while there is no light to see with.
/// </summary>
public class FlashlightToggle : MonoBehaviour {

	public GUIText flashlightText;
	// Set while the light flickers; the radio holds its volume meanwhile.
	public bool flicker;

	float charge = 300; //seconds of light left, the game starts with one full charge
	float waitTime;
	float intensity;

	void Awake () {
		intensity = GetComponent<Light>().intensity;
	}

	void Update () {
		Light light = GetComponent<Light>();
		PickUpCharacter player = transform.root.GetComponent<PickUpCharacter>();
		if(Input.GetButtonDown("Reload") && player.batteryCount > 0) //a new battery fills the charge and turns the light on
		{
			player.batteryCount--;
			charge = 300;
			light.enabled = true;
		}
		if(Input.GetKeyDown(KeyCode.F) && charge > 0)
		{
			light.enabled = !light.enabled;
		}
		if(light.enabled)
		{
			charge -= Time.deltaTime;
			if(charge <= 0) light.enabled = false; //the battery is empty
		}
		flicker = light.enabled && charge <= 30;
		if(flicker) //every 0.1s, Range(0, 2) gives 0 or 1, so the light goes off or back on at half the checks, as LampFlicker does
		{
			waitTime += Time.deltaTime;
			if(waitTime >= 0.1f)
			{
				if(Random.Range(0, 2) == 1) light.intensity = light.intensity > 0 ? 0 : intensity;
				waitTime = 0.0f;
			}
		}
		else
		{
			light.intensity = intensity;
		}
		flashlightText.enabled = !light.enabled;
	}
}
