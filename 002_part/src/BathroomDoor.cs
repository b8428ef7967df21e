/*
 * Locks a hinged door shut while the player is inside the bathroom and frees it once they have
 * seen the figure. Looking at the Bathroom Collider within 3 units sets inside, which pins the
 * hinge limits to 0. Seeing Walters Wife 2 within 3 units then sets dianeseen, which clears inside
 * and, from the next frame, opens the limits to ±105 degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class BathroomDoor : MonoBehaviour
{
		public bool happened;

		public GameObject door;

		public bool inside;

		public bool dianeseen;

		public GameObject dianebath;

		public virtual void Update()
		{
				bool flag = true;
				if (GameObject.Find("First Person Horror") != null)
				{
						Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
						RaycastHit hitInfo = default(RaycastHit);
						if (Physics.Raycast(ray, out hitInfo, 3) && hitInfo.transform.name == "Bathroom Collider" && !dianeseen)
						{
								inside = true;
						}
						if (inside == flag)
						{
								// limits is a struct, so each change is made on a copy and must be
								// written back to take effect.
								JointLimits limits = door.GetComponent<HingeJoint>().limits;
								limits.min = 0;
								door.GetComponent<HingeJoint>().limits = limits;
								JointLimits limits2 = door.GetComponent<HingeJoint>().limits;
								limits2.max = 0;
								door.GetComponent<HingeJoint>().limits = limits2;
								if (Physics.Raycast(ray, out hitInfo, 3) && hitInfo.transform.name == "Walters Wife 2")
								{
										dianeseen = true;
								}
								if (dianeseen == flag)
								{
										inside = false;
								}
						}
						else if (dianeseen == flag)
						{
								JointLimits limits3 = door.GetComponent<HingeJoint>().limits;
								limits3.min = -105;
								door.GetComponent<HingeJoint>().limits = limits3;
								JointLimits limits4 = door.GetComponent<HingeJoint>().limits;
								limits4.max = 105;
								door.GetComponent<HingeJoint>().limits = limits4;
						}
				}
		}

		public virtual void Main()
		{
		}
}
