/*
 * Starts out showing texture1. While the player object exists, it casts a 7-unit ray from the
 * screen centre until the ray hits an object named Numberspook. After that, numberCount rises each
 * time the renderer leaves every camera's view: at 2 texture2 is shown, at 3 texture3, and higher
 * counts keep texture3.
 */
using UnityEngine;
[System.Serializable]
public class NumberSpook : MonoBehaviour
{
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public int numberCount;
	public bool hasSeenOnce;
	public NumberSpook()
	{
		numberCount = 1;
	}
	public new virtual void Start()
	{
		((Renderer) GetComponent(typeof(Renderer))).material.mainTexture = texture1;
	}
	public new virtual void Update()
	{
		if (GameObject.Find("First Person Horror") != null && !hasSeenOnce) {
			Ray ray;
			ray = Camera.main.ViewportPointToRay(new Vector3((float) 0.5f, (float) 0.5f, 0));
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 7) && hit.collider.gameObject.name == "Numberspook")
				hasSeenOnce = true;
		}
	}
	public new virtual void OnBecameInvisible()
	{
		if (hasSeenOnce) {
			numberCount++;
			if (numberCount == 2)
				((Renderer) GetComponent(typeof(Renderer))).material.mainTexture = texture2;
			else if (numberCount == 3)
				((Renderer) GetComponent(typeof(Renderer))).material.mainTexture = texture3;
		}
	}
	public new virtual void Main()
	{
	}
}
