using UnityEngine;

/// <summary>
/// One of the two exit doors. Once openDoor is set it swings open by 90 degrees around y.
/// </summary>
public class Door1 : MonoBehaviour {

	public bool openDoor;
	public float speed = 45f;
	protected float direction = 1f;
	float turned;

	void Update () {
		if(openDoor && turned < 90)
		{
			float step = Mathf.Min(90 - turned, speed * Time.deltaTime);
			turned += step;
			transform.Rotate(0, direction * step, 0);
		}
	}
}
