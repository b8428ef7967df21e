/*
 * Drives a figure that charges the player after being looked at up close. Each frame while "First
 * Person Horror" exists, it turns toward the player and latches seen from a centre-screen ray.
 * Once seen holds within 14 units, toggle latches and it accelerates toward a point behind the
 * camera. It then plays the jumpscare once and destroys walterswife on arrival.
 */
using System;
using UnityEngine;

[Serializable]
public class AltarDiane : MonoBehaviour
{
		public Transform player;

		public bool seen;

		public Vector3 targetpos;

		public float speed = 18;

		public bool sighted;

		public bool happened;

		public float secs;

		public int rotateSpeed = 560;

		public float distance;

		public float moveSpeed;

		public bool picked;

		public Transform diane;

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

		public int fieldOfViewRange = 25;

		public GameObject walterswife;

		public bool toggle;

		public Animator animator;

		public Camera cam;

		public virtual bool CanSeeDiane()
		{
				RaycastHit hitInfo = default(RaycastHit);
				Vector3 direction = transform.position - player.position;
				Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
				// True when the centre-screen ray hits the named object within 14 units; otherwise
				// it needs an angle within fieldOfViewRange plus a clear ray from the player.
				return ((!(Physics.Raycast(ray, out hitInfo, 14) && hitInfo.transform.name == "Walters Wife 1 (2)")) ? (Vector3.Angle(direction, player.transform.forward) < fieldOfViewRange && Physics.Raycast(player.position, direction, out hitInfo) && hitInfo.transform.name == "Walters Wife 1 (2)") : true) ? true : false;
		}

		public virtual void Start()
		{
		}

		public virtual void Update()
		{
				bool flag = true;
				if (GameObject.Find("First Person Horror") != null)
				{
						Vector3 vector = cam.transform.forward;
						float num = Vector3.Angle(walterswife.transform.position, vector);
						Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
						RaycastHit hitInfo = default(RaycastHit);
						if (Physics.Raycast(ray, out hitInfo, 14) && hitInfo.transform.name == "Walters Wife 1 (2)")
						{
								seen = true;
						}
						Quaternion b = Quaternion.LookRotation(player.position - transform.position);
						// Slerp clamps its factor to 1, so with rotateSpeed 560 the turn completes
						// in a single frame whenever a frame takes 1/560 s or longer, e.g. 0.0167
						// × 560 ≈ 9.3.
						transform.rotation = Quaternion.Slerp(transform.rotation, b, Time.deltaTime * (float)rotateSpeed);
						Quaternion rotation = transform.rotation;
						// Zeroing x and z leaves only the y and w parts, so she turns about the
						// vertical axis and does not tilt toward the player's height.
						rotation.x = 0;
						transform.rotation = rotation;
						rotation = transform.rotation;
						rotation.z = 0;
						transform.rotation = rotation;
						float num2 = speed * Time.deltaTime;
						// A viewport z of -5 places the target 5 units behind the camera on its
						// centre line.
						targetpos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, -5f));
						distance = Vector3.Distance(player.position, transform.position);
						dianey = transform.position.y;
						if (GetComponent<Renderer>().isVisible)
						{
								sighted = true;
						}
						if (distance <= 14 && seen == flag)
						{
								toggle = true;
						}
						// toggle is never cleared, so once triggered the charge runs every frame
						// even if the player backs beyond 14 units or looks away.
						if (toggle == flag)
						{
								// moveSpeed is the step per frame and grows by the frame time, so
								// the charge accelerates: at 60 fps it moves about 0.5 units a
								// frame after half a second.
								moveSpeed += Time.deltaTime;
								transform.position = Vector3.MoveTowards(transform.position, targetpos, moveSpeed);
								Vector3 position = transform.position;
								position.y = dianey;
								transform.position = position;
								animator.SetBool("Charge", true);
								if (!soundPlayed)
								{
										GetComponent<AudioSource>().PlayOneShot(jumpscare);
										soundPlayed = true;
								}
								// Exact equality at her kept height holds because MoveTowards
								// lands on the target once the step covers the remaining distance.
								if (transform.position == new Vector3(targetpos.x, dianey, targetpos.z))
								{
										UnityEngine.Object.Destroy(walterswife);
								}
						}
				}
		}

		public virtual void Main()
		{
		}
}
