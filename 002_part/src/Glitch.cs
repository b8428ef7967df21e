/*
 * When the player enters this trigger, flips the active state of every object active at that
 * moment except those sharing this object's name. It also darkens the fog and ambient light and
 * additively loads the Tesseract scene. Update then watches the player object for a
 * MovementTesseract whose leaving flag is set, destroys that object and calls SetUpFour once,
 * guarded by hasChanged.
 */
using UnityEngine;
[System.Serializable]
public class Glitch : MonoBehaviour
{
	public AudioSource glitchySound;
	public bool entered;
	public GameObject player;
	public GameObject[] objects;
	public Texture texture;
	public bool hasChanged;
	public bool inTesseract;
	public bool inFour;
	public GameObject banner;
	public GameObject hands;
	public GameObject player2;
	public MovementTesseract script;
	public new virtual void OnTriggerEnter(Collider SphereCollider)
	{
		if (SphereCollider.CompareTag("Player") ) {
			entered = true;
			// FindObjectsOfType returns only active objects, so the stored array is exactly what
			// this toggle switches off and what SetUpFour later switches back on.
			objects = (GameObject[]) FindObjectsOfType(typeof(GameObject));
			int i;
			for (i = 0; i < objects.Length; i++) if (objects[i].name != gameObject.name) objects[i].SetActive(!objects[i].activeSelf);
			inTesseract = true;
			RenderSettings.fogDensity = 0.01f;
			RenderSettings.ambientLight = new Color(0.0196f, 0.0196f, 0.0196f, 1.0f);
			Application.LoadLevelAdditive("Tesseract");
		}
	}
	public new virtual void Update()
	{
		if (inTesseract) {
			gameObject.GetComponent<Collider>().enabled = false;
			gameObject.GetComponent<Renderer>().enabled = false;
			if (GameObject.Find("First Person Horror") != null)
				player2 = GameObject.Find("First Person Horror");
			if (player2 != null) {
				script = (MovementTesseract) player2.GetComponent(typeof(MovementTesseract));
				if (script != null && script.leaving) {
					inFour = true;
					Destroy(player2.gameObject);
					if (!hasChanged)
						SetUpFour();
				}
			}
			else if (inFour && !hasChanged)
				SetUpFour();
		}
	}
	public new virtual void SetUpFour()
	{
		int i;
		// Toggling the same array again reactivates those objects, except hands, which stays off.
		for (i = 0; i < objects.Length; i++) if (objects[i].name != gameObject.name && objects[i] != hands) objects[i].SetActive(!objects[i].activeSelf);
		RenderSettings.fogDensity = 0.075f;
		RenderSettings.ambientLight = new Color(0.234f, 0.078f, 0.078f, 1.0f);
		banner.GetComponent<Renderer>().material.mainTexture = texture;
		player.SetActive(true);
		hasChanged = true;
	}
	public new virtual void Main()
	{
	}
}
