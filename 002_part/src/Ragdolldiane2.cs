/*
 * While the player object exists, a ray up to 10 units long is cast from the centre of the main
 * camera's view. Once it hits the second named ragdoll object, commence stays true, and each later
 * frame sets the animator's commence flag.
 */
using UnityEngine;

[System.Serializable]
public class Ragdolldiane2 : MonoBehaviour {

	public AudioClip sound;
	public AudioSource audiosource;
	public Animator animator;
	public bool commence = false;
	
	public Animation animation;
	public bool startyield = false;
	public GameObject self;
	
	public bool FallSoundPlayed = false;
	

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {

		if (GameObject.Find("First Person Horror") != null)
		{
			Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));
			RaycastHit hit= new RaycastHit();
		
			if (Physics.Raycast (ray, out hit, 10))
			{
				if (hit.transform.name == "Walters Wife ragdoll2"){
				
					commence = true;
				}
				
			}
	
			if (commence == true)
				{

                    
				animator.SetBool("commence", true);

				

				startyield = true;
				
				// FallSoundPlayed makes the fall sound play once.
				if(!FallSoundPlayed)
				{
					audiosource.PlayOneShot(sound);				
					
					FallSoundPlayed = true;
				}
				
				
				// The object in self is destroyed as soon as the animator's base layer is in this
				// named state.
				if (animator.GetCurrentAnimatorStateInfo(0).IsName("Walters_wifeAction_001"))
						Destroy(self);
				}
			
	}

	}
}
