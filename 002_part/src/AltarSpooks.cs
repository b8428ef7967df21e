/*
 * Stages a burning-cross sequence in three latched steps, each checked with a centre-screen ray
 * only while "First Person Horror" exists. Start mutes the fire sound and hides every object
 * tagged Fire. Reading Note5 starts the fire and sound and moves the door block into place.
 * Looking at the Cross then moves diane into position and removes the block, and spotting her
 * afterwards puts the fire out.
 */
using System;
using UnityEngine;

[Serializable]
public class AltarSpooks : MonoBehaviour
{
		public bool crossburning;

		public GameObject[] particles;

		public GameObject diane;

		public Vector3 dianeloc = new Vector3(-101.203f, -10.428f, 485.5f);

		public bool seendiane;

		public bool seencross;

		public Camera maincam;

		public Vector3 blockdoorloc = new Vector3(-101.49f, -7.376084f, 473.18f);

		public GameObject blockdoor;

		public AudioSource firesound;

		public AudioClip fireloop;

		public virtual void Start()
		{
				firesound.volume = 0;
				// FindGameObjectsWithTag returns only active objects, so the Fire objects must be
				// active at load for this list to hold them, since they are hidden right after.
				particles = GameObject.FindGameObjectsWithTag("Fire");
				GameObject[] array = particles;
		        foreach (GameObject gameObject in array)
		        {
			        gameObject.SetActive(false);
		        }
		}

		public virtual void Update()
		{
				bool flag = true;
				if (GameObject.Find("First Person Horror") != null)
				{
						Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
						RaycastHit hitInfo = default(RaycastHit);
						if (Physics.Raycast(ray, out hitInfo, 3.5f) && hitInfo.transform.name == "Note5")
						{
								crossburning = true;
								firesound.volume = 1;
								// Play starts only when the sound is not already playing, so
								// looking at the note for many frames does not restart it.
								if (!firesound.isPlaying) firesound.Play();
								maincam.farClipPlane = 42;
								if (blockdoor != null) blockdoor.transform.position = blockdoorloc;
						}
						// crossburning stays true, so the fire is re-enabled every frame; the
						// seendiane block below runs later in the same frame and switches it off
						// again, and that order is what keeps it out.
						if (crossburning == flag)
						{
								GameObject[] array = particles;
								int i = 0;
								for (int num = array.Length; i < num; i++)
								{
								        array[i].SetActive(true);
								}
								if (Physics.Raycast(ray, out hitInfo, 17) && hitInfo.transform.name == "Cross")
								{
										diane.transform.position = dianeloc;
										seencross = true;
										maincam.farClipPlane = 21;
										// Once blockdoor is destroyed here, reading the note
										// again no longer moves it.
										UnityEngine.Object.Destroy(blockdoor);
								}
						}
						if (seencross == flag && Physics.Raycast(ray, out hitInfo, 14) && hitInfo.transform.name == "Walters Wife 1 (2)")
						{
								seendiane = true;
						}
						if (seendiane == flag)
						{
								GameObject[] array2 = particles;
								int j = 0;
								for (int num2 = array2.Length; j < num2; j++)
								{
								        array2[j].SetActive(false);
								}
								firesound.volume = 0;
						}
				}
		}

		public virtual void Main()
		{
		}
}
