/*
 * Drives a figure that charges the player after being looked at up close. Each frame while "First
 * Person Horror" exists, it turns toward the player. If its renderer is visible and a
 * centre-screen ray within 6 units hits it, seen latches. While seen holds within 7 units, it
 * accelerates toward a point 4 units behind the camera, starting the animation and clip once, and
 * destroys itself within 2 units of that point.
 */
using System;
using UnityEngine;

[Serializable]
public class BasementDiane : MonoBehaviour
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

		public Animator animator;

		public Transform sp1;

		public Transform sp2;

		public Transform sp3;

		public Transform sp4;

		public Transform sp5;

		public int loc;

		public int loc2;

		public float distanceToPoint;

		public virtual void Start()
		{
		}

		public virtual void Update()
		{
				bool flag = true;
				if (GameObject.Find("First Person Horror") != null)
				{
						Quaternion b = Quaternion.LookRotation(player.position - transform.position);
						transform.rotation = Quaternion.Slerp(transform.rotation, b, Time.deltaTime * (float)rotateSpeed);
						Quaternion rotation = transform.rotation;
						rotation.x = 0;
						transform.rotation = rotation;
						rotation = transform.rotation;
						rotation.z = 0;
						transform.rotation = rotation;
						float num = speed * Time.deltaTime;
						targetpos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, -4f));
						distance = Vector3.Distance(player.position, transform.position);
						dianey = transform.position.y;
						if (GetComponent<Renderer>().isVisible)
						{
								sighted = true;
								Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
								RaycastHit hitInfo = default(RaycastHit);
								if (Physics.Raycast(ray, out hitInfo, 6) && hitInfo.transform.name == "Walters Wife 2")
								{
										seen = true;
								}
						}
						// Unlike seen and sighted, distance is rechecked every frame, so the
						// charge halts if the player gets more than 7 units away; moveSpeed is
						// kept, so a resumed charge starts at the speed it had.
						if (sighted == flag && distance <= 7 && seen == flag)
						{
								moveSpeed += Time.deltaTime;
								transform.position = Vector3.MoveTowards(transform.position, targetpos, moveSpeed);
								Vector3 position = transform.position;
								position.y = dianey;
								transform.position = position;
								if (!soundPlayed)
								{
										animator.SetBool("Charge", true);
										GetComponent<AudioSource>().PlayOneShot(jumpscare);
										soundPlayed = true;
								}
								// This is measured after the height reset, so it includes any
								// height gap between her and the camera's target point.
								distanceToPoint = Vector3.Distance(targetpos, transform.position);
								if (distanceToPoint <= 2)
								{
										UnityEngine.Object.Destroy(gameObject);
								}
						}
				}
		}

		public virtual void Main()
		{
		}
}
