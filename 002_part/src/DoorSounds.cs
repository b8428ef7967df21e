/*
 * Plays sounds for a hinged door that swings both ways, with hinge limit max above 0 and min below
 * 0. Start gives the first AudioSource a random pitch from 0.6 to 1.4 and caches the first two.
 * When a Player or RealWalter enters the trigger while the door has not turned since the last
 * frame, audio2 plays once until that object exits. Update plays audio1 at most every 3 s while
 * the door sits from 30 to 60 degrees or from 300 to 330 degrees.
 */
using UnityEngine;
[System.Serializable]
public class DoorSounds : MonoBehaviour
{
	public float doorRotation;
	public float waitTime;
	public float randomPitch;
	public bool hasOpened;
	public AudioSource audio1;
	public AudioSource audio2;
	public new virtual void Start()
	{
		randomPitch = Random.Range((float) 0.6f, 1.4f);
		GetComponent<AudioSource>().pitch = randomPitch;
		// The angle is rounded to a tenth of a degree, so 45.27 becomes 45.3 and tiny jitter does
		// not count as movement.
		doorRotation = Mathf.Round(transform.localEulerAngles.y * 10) / 10;
		object [] audios;
		audios = GetComponents(typeof(AudioSource));
		audio1 = (AudioSource) audios[0];
		audio2 = (AudioSource) audios[1];
	}
	public new virtual void OnTriggerEnter(Collider other)
	{
		if (!(gameObject.GetComponent<HingeJoint>().limits.max <= 0) && !(gameObject.GetComponent<HingeJoint>().limits.min >= 0)) {
			if (other.gameObject.tag == "Player" && !hasOpened) if (doorRotation == Mathf.Round(transform.localEulerAngles.y * 10) / 10) {
				audio2.Play();
				hasOpened = true;
			}
			if (other.gameObject.tag == "RealWalter" && !hasOpened) if (doorRotation == Mathf.Round(transform.localEulerAngles.y * 10) / 10) {
				audio2.Play();
				hasOpened = true;
			}
		}
	}
	public new virtual void OnTriggerExit(Collider other)
	{
		if (!(gameObject.GetComponent<HingeJoint>().limits.max <= 0) && !(gameObject.GetComponent<HingeJoint>().limits.min >= 0)) {
			if (other.gameObject.tag == "Player" && hasOpened)
				hasOpened = false;
			if (other.gameObject.tag == "RealWalter" && hasOpened)
				hasOpened = false;
		}
	}
	public new virtual void Update()
	{
		waitTime += Time.deltaTime;
		if (!(waitTime <= 3f)) {
			if (!(transform.localEulerAngles.y < 30) && !(transform.localEulerAngles.y >= 60)) {
				audio1.Play();
				waitTime = 0;
			}
			if (!(transform.localEulerAngles.y > 330) && !(transform.localEulerAngles.y <= 300)) {
				audio1.Play();
				waitTime = 0;
			}
		}
		doorRotation = Mathf.Round(transform.localEulerAngles.y * 10) / 10;
	}
	public new virtual void Main()
	{
	}
}
