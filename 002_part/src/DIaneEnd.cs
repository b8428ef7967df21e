/*
 * Turns a figure to face the player each frame. Once it has been seen within 24 units, it charges
 * toward a point behind the screen centre at its own height, plays the jumpscare clip once, and is
 * destroyed on arrival. Being seen is remembered in sighted, so the charge goes on even after the
 * figure leaves view, but it pauses while the distance exceeds 24.
 */
using UnityEngine;
[System.Serializable]
public class DIaneEnd : MonoBehaviour
{
	public Transform player;
	public bool seen;
	public Vector3 targetpos;
	public float speed;
	public bool sighted;
	public bool happened;
	public float secs;
	public int rotateSpeed;
	public float distance;
	public float moveSpeed;
	public bool picked;
	public float dianey;
	public AudioClip jumpscare;
	public bool soundPlayed;
	public Transform sp1;
	public Transform sp2;
	public Transform sp3;
	public Transform sp4;
	public Transform sp5;
	public int loc;
	public int loc2;
	public Animator animator;
	public GameObject diane;
	public DIaneEnd()
	{
		speed = 18;
		rotateSpeed = 560;
	}
	public new virtual void Start()
	{
	}
	public new virtual void Update()
	{
		bool alwaysTrue = true;
		Quaternion lookPos;
		lookPos = Quaternion.LookRotation(player.position - transform.position);
		// Slerp clamps its factor to 1, so with rotateSpeed 560 at 60 fps (560/60 ≈ 9.3) the turn
		// completes in a single frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, lookPos, Time.deltaTime * rotateSpeed);
		var rotationX = transform.rotation;
		var zeroX = 0;
		float newX;
		rotationX.x = newX = zeroX;
		Quaternion appliedX;
		transform.rotation = appliedX = rotationX;
		var rotationZ = transform.rotation;
		var zeroZ = 0;
		float newZ;
		rotationZ.z = newZ = zeroZ;
		Quaternion appliedZ;
		transform.rotation = appliedZ = rotationZ;
		float zSpeed;
		zSpeed = speed * Time.deltaTime;
		// Viewport z is distance along the camera's view, so -3.5 puts the target 3.5 units behind
		// the camera at the screen centre.
		targetpos = Camera.main.ViewportToWorldPoint(new Vector3((float) 0.5f, (float) 0.5f, (float) - 3.5f));
		distance = Vector3.Distance(player.position, transform.position);
		dianey = transform.position.y;
		if (GetComponent<Renderer>().isVisible)
			sighted = true;
		if (sighted == alwaysTrue && !(distance > 24)) {
			// moveSpeed is the MoveTowards step per frame and equals the seconds since the charge
			// began, so the figure speeds up: after 1 s, each frame moves it 1 unit.
			moveSpeed += Time.deltaTime;
			animator.SetBool("Charge", true);
			diane.transform.position = Vector3.MoveTowards(transform.position, targetpos, moveSpeed);
			float keptY;
			Vector3 dianePos;
			keptY = dianey;
			dianePos = diane.transform.position;
			float newY;
			dianePos.y = newY = keptY;
			Vector3 appliedPos;
			diane.transform.position = appliedPos = dianePos;
			if (!soundPlayed) {
				GetComponent<AudioSource>().PlayOneShot(jumpscare);
				soundPlayed = true;
			}
			// Arrival is judged at the kept height, since the figure never leaves it.
			if (transform.position == new Vector3(targetpos.x, dianey, targetpos.z)) {
				Destroy(gameObject);
				animator.SetBool("Charge", false);
			}
		}
	}
	public new virtual void Main()
	{
	}
}
