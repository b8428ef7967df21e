/*
 * Drives a mirror event from where the player looks, casting a 3-unit ray from the centre of the
 * main camera's view each frame. Looking at the summon mirror latches summon, which holds the
 * padded cell at roomPos. Looking at the cell swaps the mirror textures and sends the summon
 * mirror away. Looking at a mirror removes the cell and widens the d6obj hinge.
 */
using UnityEngine;

[System.Serializable]
public class SummonRoom : MonoBehaviour
{
	public bool summon;
	public Vector3 xyz = new Vector3(-40.989f, 0.72f, -2.470463f);
	public Vector3 roomPos = new Vector3(-36.53f, 0.24f, 1.3f);
	/// <summary>
	/// Same x and z as roomPos but 1000 units up, used to move objects out of sight.
	/// </summary>
	public Vector3 roomVanishloc = new Vector3(-36.53f, 1000, 1.3f);
	public Texture mirrortexture;
	public GameObject mirror1;
	public GameObject mirror2;
	public GameObject mirror3;
	public GameObject mirror4;
	public GameObject paddedCell;
	public GameObject d6obj;
	public GameObject deletemirror;
	public GameObject summonmirror;
	public AudioClip spooksound;
	public AudioSource spooksource;

	public bool josh;

	public virtual void Start()
	{

	}

	public virtual void Update()
	{
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		RaycastHit hit;

		if (Physics.Raycast(ray, out hit, 3))
		{
			if (hit.transform.name == "summon mirror")
			{
				summon = true;
			}
		}

		if (summon == true)
		{
			if (paddedCell != null)
			{
				paddedCell.transform.position = roomPos;
				if (Physics.Raycast(ray, out hit, 3))
				{
					if (hit.transform.name == "padded cell")
					{
						mirror1.GetComponent<Renderer>().material.mainTexture = mirrortexture;
						mirror2.GetComponent<Renderer>().material.mainTexture = mirrortexture;
						mirror3.GetComponent<Renderer>().material.mainTexture = mirrortexture;
						mirror4.GetComponent<Renderer>().material.mainTexture = mirrortexture;
						// Only the first frame finds the summon mirror in place for the other to take.
						if (summonmirror.transform.position != roomVanishloc) deletemirror.transform.position = summonmirror.transform.position;
						summonmirror.transform.position = roomVanishloc;
						// josh makes the sound play once, even though this branch repeats every
						// frame the cell is looked at.
						if (josh == false)
						{
							spooksource.PlayOneShot(spooksound);
							josh = true;
						}
					}
				}
				if (Physics.Raycast(ray, out hit, 3))
				{
					if (hit.transform.name == "mirror")
					{
						paddedCell.transform.position = roomVanishloc;
						int backward1 = -85;
						JointLimits rota1 = d6obj.GetComponent<HingeJoint>().limits;
						rota1.min = backward1;
						// JointLimits is a struct, so each edit is written back through limits;
						// the hinge ends up allowing -85 to 85 degrees.
						d6obj.GetComponent<HingeJoint>().limits = rota1;
						int forward1 = 85;
						JointLimits rotad1 = d6obj.GetComponent<HingeJoint>().limits;
						rotad1.max = forward1;
						d6obj.GetComponent<HingeJoint>().limits = rotad1;
						// Once the cell is destroyed, paddedCell compares equal to null and the
						// summon block stops running.
						Destroy(paddedCell);
					}
				}
			}
		}
	}
}
