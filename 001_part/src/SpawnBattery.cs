/*
 * Gives this object a 1-in-18 chance at start to spawn a copy of the prefab. A cabinet keeps the
 * copy as a child. For a locker, the copy is placed at an offset, given gravity and detached.
 */
using UnityEngine;
using System;

public class SpawnBattery : MonoBehaviour {

	public Transform prefab;
	public string objectName;
	
	void Start () {

		// This is the UnityEngine version, since System is also imported. The integer overload
		// gives 1 to 18, so the spawn odds are about 5.6 percent.
		int number = UnityEngine.Random.Range(1, 19);

		if(number == 1) {
			if(objectName == "Cabinet") {
				Transform instance = Instantiate(prefab, transform.position, Quaternion.identity) as Transform;
				instance.transform.parent = gameObject.transform;
				instance.localPosition = new Vector3(0, 0, -.85f);
			}

			else if(objectName == "Locker") {
				Transform instance = Instantiate(prefab, transform.position, Quaternion.identity) as Transform;
				instance.transform.parent = gameObject.transform;
				instance.transform.localPosition = new Vector3(1, -.975f, -1);
				instance.GetComponent<Rigidbody>().isKinematic = false;
				instance.GetComponent<Rigidbody>().useGravity = true;
				// The copy is placed relative to the locker first, then unparented, so it falls
				// freely instead of following the locker's transform.
				instance.transform.parent = null;
			}
		}
		GetComponent<SpawnBattery>().enabled = false;
	}
	
}
