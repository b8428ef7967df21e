using UnityEngine;

public class BreakLight : MonoBehaviour {

	public GameObject coupole;
	public GameObject flare, smoke, sparks; 
	private LensFlare lf;
	private Component halo;
	private bool hasPlayed;
	
	/// <summary>
	/// The coupole must have children named Smoke, Flare and Sparks, or Start throws.
	/// </summary>
	void Start () {
		lf = gameObject.GetComponent<LensFlare> ();
		// Fetched by name because Halo has no public component type.
		halo = gameObject.GetComponent ("Halo");

		//Gets particle effects within the main object
		smoke = coupole.transform.Find ("Smoke").gameObject;
		flare = coupole.transform.Find ("Flare").gameObject;
		sparks = coupole.transform.Find ("Sparks").gameObject;
	}
	
	void OnTriggerEnter (Collider other) {
		//When player collides with the object, starts particle effects over the spot and destroys both halo and lens flare.
		if (other.gameObject.tag == "Player" && !hasPlayed) {
			GetComponent<AudioSource>().Play();
			// Set first so later touches can't replay the sound and particles.
			hasPlayed = true;
			GetComponent<Light>().intensity = 0;
			Destroy(lf);
			Destroy(halo);
			flare.GetComponent<ParticleSystem>().Play();
			smoke.GetComponent<ParticleSystem>().Play();
			sparks.GetComponent<ParticleSystem>().Play();
		}
	}
}
