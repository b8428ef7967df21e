/*
 * Every 0.1 seconds, flips a coin and on heads toggles this Light and the Light on point together
 * between intensity 2 and 0, keeping isOn in step.
 */
using UnityEngine;

public class LampFlicker : MonoBehaviour {

    public int flickerChance;
    public float waitTime;
    public GameObject point;

    public bool isOn = true;

    void Awake()
    {
        // Resets timeScale to 1, since a scale of 0 would stop deltaTime and freeze the flicker.
        Time.timeScale = 1;
    }

    void Update()
    {
        waitTime += Time.deltaTime;

        if (waitTime >= 0.1f)
        {
            flickerChance = Random.Range(0, 2);
            if (flickerChance == 1)
            {
                if (!isOn)
                {
                    this.GetComponent<Light>().intensity = 2;
                    point.GetComponent<Light>().intensity = 2;
                    waitTime = 0.0f;
                    isOn = true;
                }
                else
                {
                    this.GetComponent<Light>().intensity = 0;
                    point.GetComponent<Light>().intensity = 0;
                    waitTime = 0.0f;
                    isOn = false;
                }
            }
            else
            {
                // Tails also restarts the timer, so each window gets one toss, and the light
                // toggles about every 0.2 seconds on average.
                waitTime = 0.0f;
            }
        }
        
    }
}
