/*
 * At start, pushes the rigidbody of each collider that overlaps a sphere of the given radius
 * around this object outward with explosion force power and a slight upward lift.
 */
using UnityEngine;
[System.Serializable]
public class PipeForce : MonoBehaviour {
	public float radius = 2f;
	public float power = 12;
	public void Start () {
		Vector3 explosionPos = transform.position;
		
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		
		foreach (Collider hit in colliders) {
			Rigidbody rb = hit.GetComponent<Rigidbody>();
			if (rb != null)
				rb.AddExplosionForce(power, explosionPos, radius, 0.1f);
		}
		
	}
}
