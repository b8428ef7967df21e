/*
 * Holds an audio source and a clip; its Update and Main are empty.
 */
using UnityEngine;
[System.Serializable]
public class GasLeakStarter : MonoBehaviour
{
	public AudioSource source;
	public AudioClip clip;
	public new virtual void Update()
	{
	}
	public new virtual void Main()
	{
	}
}
