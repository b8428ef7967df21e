/*
 * On the player's first entry into this trigger, Random.Range(0, 4) gives a one-in-four chance to
 * spawn walterPrefab briefly and play a sound. This happens only if neither WalterTest nor
 * WalterBasement reports isChase and this object is visible. Unity runs the IEnumerator
 * OnTriggerEnter as a coroutine, so the copy and this object are destroyed 0.3 s later, or sooner
 * on exit while go is set.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Hallucinations : MonoBehaviour
{
	public GameObject walter;
	public GameObject walter2;
	public GameObject hallucination;
	public Rigidbody walterPrefab;
	public int num;
	public bool go;
	public bool hasChecked;
	public bool canCall;
	public AudioClip sound;
	public Hallucinations()
	{
		canCall = true;
	}
	public new virtual IEnumerator OnTriggerEnter(Collider BoxCollider)
	{
		bool alwaysTrue = true;
		WalterTest script;
		script = (WalterTest) walter.GetComponent(typeof(WalterTest));
		WalterBasement script2;
		script2 = (WalterBasement) walter2.GetComponent(typeof(WalterBasement));
		if (BoxCollider.CompareTag("Player") && !hasChecked) {
			num = Random.Range(0, 4);
			if (!script.isChase && !script2.isChase && num == 0 && GetComponent<Renderer>().isVisible == alwaysTrue) {
				Instantiate(walterPrefab, transform.position, transform.rotation);
				// Instantiate appends "(Clone)" to the prefab's name, so this finds the copy only
				// when the prefab is named Hallucination.
				hallucination = GameObject.Find("Hallucination(Clone)");
				go = true;
				GetComponent<AudioSource>().PlayOneShot(sound);
				yield return new WaitForSeconds(0.3f);
				Destroy(hallucination);
				Destroy(gameObject);
				go = false;
			}
			hasChecked = true;
		}
	}
	public new virtual void OnTriggerExit(Collider BoxCollider)
	{
		bool alwaysTrue = true;
		if (BoxCollider.CompareTag("Player") ) {
			hasChecked = true;
			if (go == alwaysTrue) {
				Destroy(hallucination);
				Destroy(gameObject);
				go = false;
			}
		}
	}
	public new virtual void Main()
	{
	}
}
