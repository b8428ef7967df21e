/*
 * Sets the player's speed caps and movement sounds in the Tesseract scene. Start caches the
 * CharacterMotor and ten AudioSources in component order, which the object must have. Update picks
 * a speed from the Crouch button, writes it to the motor's caps, times the audio1, audio2 and step
 * (audio4) sounds from that speed, and plays audio6 on a jump and audio10 on a long landing.
 * Entering the object named Teleport destroys everything not stored in the Black Hole's Glitch
 * objects, sets leaving and additively loads build index 4.
 */
using UnityEngine;
[System.Serializable]
public class MovementTesseract : MonoBehaviour
{
	public float walkSpeed;
	public float crchSpeed;
	public float runSpeed;
	public float initialStamina;
	public float tiredSpeed;
	public float timeTired;
	public float staminaTired;
	public float staminaDecrease;
	public float walterwaittime;
	public AudioSource audio1;
	public AudioSource audio2;
	public AudioSource audio3;
	public AudioSource audio4;
	public AudioSource audio5;
	public AudioSource audio6;
	public AudioSource audio7;
	public AudioSource audio8;
	public AudioSource audio9;
	public AudioSource audio10;
	public int count;
	public bool leaving;
	public CharacterMotor script;
	public Glitch script2;
	public bool inBasement;
	public bool isCrouch;
	public float walkwaittime;
	public float tiredwaittime;
	public bool leftStep;
	public bool playRun;
	public float jumpTime;
	public bool inAir;
	public GameObject convertCube;
	public float movetime;
	public float stamina;
	private CharacterMotor chMotor;
	private Transform tr;
	private float dist;
	public MovementTesseract()
	{
		walkSpeed = 7;
		crchSpeed = 3;
		runSpeed = 20;
		initialStamina = 500;
		tiredSpeed = 1;
		timeTired = 0.05f;
		staminaTired = 200;
		staminaDecrease = 1;
		playRun = true;
		// Stamina starts at 500, above staminaTired at 200, so the walk sound branch in Update is
		// open from the start.
		stamina = initialStamina;
	}
	public new virtual void Start()
	{
		convertCube = GameObject.Find("Convert Cube");
		script = (CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor));
		object [] audios;
		audios = GetComponents(typeof(AudioSource));
		audio1 = (AudioSource) audios[0];
		audio2 = (AudioSource) audios[1];
		audio3 = (AudioSource) audios[2];
		audio4 = (AudioSource) audios[3];
		audio5 = (AudioSource) audios[4];
		audio6 = (AudioSource) audios[5];
		audio7 = (AudioSource) audios[6];
		audio8 = (AudioSource) audios[7];
		audio9 = (AudioSource) audios[8];
		audio10 = (AudioSource) audios[9];
		walkwaittime = 1.85f;
		movetime = 0.5f;
		chMotor = (CharacterMotor) GetComponent(typeof(CharacterMotor));
		tr = transform;
		CharacterController controller;
		controller = (CharacterController) GetComponent(typeof(CharacterController));
		dist = controller.height / 2;
	}
	public new virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Teleport" ) {
			script2 = (Glitch) GameObject.Find("Black Hole").GetComponent(typeof(Glitch));
			GameObject[] gameObjects;
			gameObjects = (GameObject[]) FindObjectsOfType(typeof(GameObject));
			int i;
			for (i = 0; i < gameObjects.Length; i++) {
				count = 0;
				int j;
				// count tallies the stored objects this one differs from and reaches the array
				// length only if it matches none. With three stored objects, an unmatched one hits
				// 3 on the last pass and is destroyed, while a match stops at 2. Reaching this
				// player breaks out of the loop, so it survives.
				for (j = 0; j < script2.objects.Length; j++) if (gameObjects[i] != gameObject) {
					if (gameObjects[i] != script2.objects[j])
						count++;
					if (count == script2.objects.Length)
						Destroy(gameObjects[i]);
				}
				else {
					break;
				}
			}
			leaving = true;
			// Glitch's Update looks for this flag on the player object it finds by name.
			Application.LoadLevelAdditive(4);
		}
	}
	public new virtual void Update()
	{
		bool alwaysTrue = true;
		// leftStep flips on every step sound, so successive steps alternate pitch.
		if (leftStep)
			audio4.pitch = 1.05f;
		else audio4.pitch = 0.9f;
		// Local copy of the base speed, lowered for this frame only when crouching; comparing it
		// with the fields picks the sound branch below.
		float walkSpeed;
		walkSpeed = this.walkSpeed;
		walkwaittime += Time.deltaTime;
		tiredwaittime += Time.deltaTime;
		movetime += Time.deltaTime;
		if (Input.GetButton("Crouch")) {
			walkSpeed = crchSpeed;
			tiredwaittime = 0;
			// Sideways and backward caps drop to the crouch speed here, and are restored on release.
			if (Input.GetAxis("Horizontal") < -0.3f || Input.GetAxis("Vertical") < -0.3f || !(Input.GetAxis("Horizontal") <= 0.3f)) {
				chMotor.movement.maxSidewaysSpeed = walkSpeed;
				chMotor.movement.maxBackwardsSpeed = walkSpeed;
			}
		}
		else {
			chMotor.movement.maxSidewaysSpeed = walkSpeed;
			chMotor.movement.maxBackwardsSpeed = walkSpeed;
		}
		chMotor.movement.maxForwardSpeed = walkSpeed;
		// The test is strict, so audio1 plays only after more than 1.85 s since the last one, at
		// volume 0.2 here and 0.1 while crouched.
		if (walkSpeed == this.walkSpeed && !(stamina < staminaTired) && !(walkwaittime <= 1.85f)) {
			audio1.volume = 0.2f;
			audio1.Play();
			walkwaittime = 0;
		}
		else if (walkSpeed == tiredSpeed && !(tiredwaittime <= 3.4f)) {
			audio2.Play();
			tiredwaittime = 0;
		}
		else if (walkSpeed == crchSpeed) {
			isCrouch = true;
			if (!(walkwaittime <= 1.85f)) {
				audio1.volume = 0.1f;
				audio1.Play();
				walkwaittime = 0;
			}
		}
		else isCrouch = false;
		if (chMotor.grounded) {
			// The else-if chain below binds to the inner if, so the run, tired and crouch steps
			// are also checked only while a stick axis is beyond ±0.3.
			if (Input.GetAxis("Vertical") > 0.3f || Input.GetAxis("Horizontal") > 0.3f || Input.GetAxis("Vertical") < -0.3f || !(Input.GetAxis("Horizontal") >= -0.3f)) if (walkSpeed == this.walkSpeed && playRun == alwaysTrue) {
				// The interval is divided by |h| + |v|. h=0, v=1 gives 0.75 s, and h=1, v=1
				// gives 0.375 s.
				if (!(movetime <= 0.75f / Mathf.Abs(Mathf.Abs(Input.GetAxis("Horizontal")) + Mathf.Abs(Input.GetAxis("Vertical"))))) {
					audio4.volume = 0.2f;
					audio4.Play();
					leftStep = !leftStep;
					movetime = 0;
				}
			}
			else if (walkSpeed == runSpeed && playRun == alwaysTrue) {
				// Running uses 0.3 s over |h| + |v|, so v=1 gives 0.3 s between steps.
				if (!(movetime <= 0.3f / Mathf.Abs(Mathf.Abs(Input.GetAxis("Horizontal")) + Mathf.Abs(Input.GetAxis("Vertical"))))) {
					audio4.volume = 0.3f;
					audio4.Play();
					leftStep = !leftStep;
					movetime = 0;
				}
			}
			else if (walkSpeed == tiredSpeed && playRun == alwaysTrue && !isCrouch) {
				if (!(movetime <= 1.1f / Mathf.Abs(Mathf.Abs(Input.GetAxis("Horizontal")) + Mathf.Abs(Input.GetAxis("Vertical"))))) {
					audio4.volume = 0.2f;
					audio4.Play();
					leftStep = !leftStep;
					movetime = 0;
				}
			}
			else if (walkSpeed == crchSpeed && playRun == alwaysTrue && !(movetime <= 1.1f / Mathf.Abs(Mathf.Abs(Input.GetAxis("Horizontal")) + Mathf.Abs(Input.GetAxis("Vertical"))))) {
				audio4.volume = 0.1f;
				audio4.Play();
				leftStep = !leftStep;
				movetime = 0;
			}
		}
		else {
			// jumpTime counts seconds in the air, so the landing check below can tell a long fall
			// from a short hop.
			jumpTime += Time.deltaTime;
			inAir = true;
		}
		if (Input.GetButton("Jump") && chMotor.grounded) {
			audio6.Play();
			// Step sounds pause from the jump until landing restores playRun.
			playRun = false;
			jumpTime = 0;
		}
		else if (inAir && chMotor.grounded) {
			// Only landings after more than 0.6 s in the air play audio10; shorter drops land
			// silently, though steps resume either way.
			if (!(jumpTime <= 0.6f))
				audio10.Play();
			playRun = true;
			inAir = false;
			jumpTime = 0;
		}
	}
	public new virtual void Main()
	{
	}
}
