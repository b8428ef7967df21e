/*
 * Controls a NavMeshAgent pursuer with three modes: chasing while the player is inside its
 * trigger, pursuing for up to 30 seconds after losing them, and otherwise patrolling or running to
 * a thrown bottle. It acts only while time runs and the door's local y angle is 0 or at least 135.
 * When Movement reports noMove, it stops and glides toward the camera. Once the player object is
 * inactive, it heads to endPatrolPoint.
 */
using UnityEngine;

[System.Serializable]
public class WalterBasement : MonoBehaviour
{
	public NavMeshAgent agent;
	public bool playerNear;
	
	public Transform playerPosition;
	
	public float walterY;
	public float runwalk;
	public float waittime;
	public float chaseTime;
	public float stringTime;
	public float moveSpeed;
	
	public bool moved;
	public bool stop;
	public bool going;
	public bool isLooping;
	
	public GameObject door;
	public GameObject radio;
	
	public bool isChase;
	public AudioSource audio1;
	public AudioSource audio8;
	
	public AudioSource rareAudio;
	
	public Animator animator;
	public int rotateSpeed = 5;
	public int patrolPoint;
	
	public Transform patrolPoint4;
	public Transform patrolPoint5;
	public Transform patrolPoint6;
	public Transform endPatrolPoint;
	
	public GameObject player;
	public GameObject convertCube2;
	public Vector3 pos;
	public Transform cam;
	
	public bool close;
	public bool playedRare;
	
	public float distanceToPlayer = 50;

 	public virtual void OnTriggerEnter(Collider BoxCollider) 
	{
 		if (BoxCollider.CompareTag("Player")) playerNear = true;
	    else if (BoxCollider.CompareTag("RareDeath") && player.activeSelf == false)
	    {
		    close = true;
		    Vector3 cubePos = convertCube2.transform.position;
		    cubePos.y = 10;
		    convertCube2.transform.position = cubePos;
    	}
	}
	
	public virtual void OnTriggerExit(Collider BoxCollider)
	{
    	if (BoxCollider.CompareTag("Player")) playerNear = false;
	}
	
	public virtual void Start()
	{
		agent = transform.GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
		animator = GetComponent(typeof(Animator)) as Animator;
		runwalk = 6;
		animator.SetFloat("runwalk", 6);
		waittime = 20;
		
		player = GameObject.Find("First Person Horror");
		door = GameObject.Find("Door_02");
		radio = GameObject.Find("Radio");
		
		// Component order matters: first the chase loop, second the lunge sound, third the rare
		// sound. Fewer than three sources throws on indexing.
		var aS = GetComponents(typeof(AudioSource));
		audio1 = aS[0] as AudioSource;
		audio8 = aS[1] as AudioSource;
		rareAudio = aS[2] as AudioSource;
	}
	
	public virtual void Update()
	{
		Movement move = player.GetComponent(typeof(Movement)) as Movement;
		
		if (Time.timeScale == 0) stop = true;
		else stop = false;
		if (player.activeSelf)
		{
			if (!stop)
			{
				// An angle strictly between 0 and 135 falls to the else below and freezes the
				// agent.
				if (door.transform.localEulerAngles.y >= 135 || door.transform.localEulerAngles.y == 0)
				{
					stringTime += Time.deltaTime;
					waittime += Time.deltaTime;
					// The chase loop slowly rises in pitch for as long as it plays, and is reset
					// to 1 on return to patrol; its volume is restored when the chase ends.
					if (isLooping) audio1.pitch = audio1.pitch+Time.deltaTime*0.01f;
					if (playerNear == true)
					{
						isChase = true;
						if (!move.noMove)
						{
							agent.SetDestination(playerPosition.position);
							walterY = transform.position.y;
							runwalk = 1;
							animator.SetFloat("runwalk", 1);
							agent.speed = 5;
							radio.GetComponent<AudioSource>().mute = true;
							if (!isLooping)
							{
								audio1.Play();
								isLooping = true;
							}
						}
						else
						{
							agent.speed = 0;
							animator.SetFloat("runwalk", 3);
							if (!isLooping)
							{
								audio1.Play();
								isLooping = true;
							}
							radio.GetComponent<AudioSource>().mute = true;
							radio.GetComponent<AudioSource>().volume = 0;
							if (!move.noMoveCamera)
							{
								Vector3 target = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1.65f));
								moveSpeed += Time.deltaTime;
								transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed);
								var y = walterY;
								Vector3 walterPos = transform.position;
								walterPos.y = y;
								transform.position = walterPos;
								if (!moved) audio8.Play();
								moved = true;
							}
								var rotation = Quaternion.LookRotation (playerPosition.position - transform.position);
								transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotateSpeed);
						}
					} else if(chaseTime >= 30 || isChase == false)
					{
						if (player.activeSelf) if(move.bottle == false)
						{
							runwalk = 0;
							animator.SetFloat("runwalk", 0);
							agent.speed = 2;
							isLooping = false;
							audio1.pitch = 1;
							audio1.Stop();
							if (!going)
							{
								// The integer Random.Range excludes its upper bound, so it returns
								// 4 to 7. A 7 goes to the player when move.inBasement; otherwise
								// it only re-rolls patrolPoint without setting a destination.
								patrolPoint = Random.Range(4,8);
								if(patrolPoint == 4) agent.SetDestination(patrolPoint4.position);
								else if(patrolPoint == 5) agent.SetDestination(patrolPoint5.position);
								else if(patrolPoint == 6) agent.SetDestination(patrolPoint6.position);
								
								else if(move.inBasement) agent.SetDestination(playerPosition.position);
								else patrolPoint = Random.Range(4,7);
								going = true;
							}
							// Arriving within 0.4 units, with a computed path rather than
							// Infinity, clears going so the next frame picks a new point.
							if(agent.remainingDistance <= 0.4 && agent.remainingDistance != Mathf.Infinity) going = false;
						}
						else
						{
							runwalk = 1;
							animator.SetFloat("runwalk", 1);
							agent.speed = 5;
							going = false;
							agent.SetDestination(move.bottlePos.position);
							if(agent.remainingDistance <= 0.4 && agent.remainingDistance != Mathf.Infinity) move.bottle = false;
						}
						audio1.Stop();
						audio1.volume = 1;
						waittime = 20;
						chaseTime = 0;
						isChase = false;
					}
					else
					{
						// chaseTime advances only on out-of-contact frames and resets only in the
						// patrol branch.
						if(chaseTime < 30)
						{
							agent.SetDestination(playerPosition.position);
							chaseTime += Time.deltaTime;
							runwalk = 1;
							animator.SetFloat("runwalk", 1);
							agent.speed = 5;
							radio.GetComponent<AudioSource>().mute = true;
							if (!move.noMoveCamera && !isLooping)
							{
								audio1.Play();
								isLooping = true;
							}
							// The loop fades by one volume unit per second, so a volume of 1
							// reaches 0 around 27 seconds.
							if(chaseTime >= 26) audio1.volume = audio1.volume-Time.deltaTime;
						}
					}
				}
				else agent.speed = 0;
			}
		}
		else
		{
			audio1.Stop();
			agent.SetDestination(endPatrolPoint.position);
			// Without the RareDeath trigger it rushes with near-instant turning; after it, it
			// walks slowly and plays rareAudio once.
			if(!close)
			{
				agent.speed = 4;
				agent.angularSpeed = 10000;
				agent.acceleration = 100;
			}
			else
			{
				agent.speed = 1.5f;
				agent.angularSpeed = 360;
				agent.acceleration = 30;
				if(!playedRare)
				{
					rareAudio.Play();
					playedRare = true;
				}
			}
		}
    }
}
