/*
 * Adds frame time to seconds and, once at least 14 seconds have built up, sets happened to true,
 * where it stays.
 */
using UnityEngine;
[System.Serializable]
public class Initialization : MonoBehaviour
{
	public float seconds;
	public GameObject handsanimations;
	public GameObject hands;
	public GameObject flashlight;
	public bool happened;
	public new virtual void Start()
	{
	}
	public new virtual void Update()
	{
		seconds += Time.deltaTime;
		if (!(seconds < 14) && !happened)
			happened = true;
	}
	public new virtual void Main()
	{
	}
}
