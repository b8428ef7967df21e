/*
 * Drives a staged sequence from what the main camera looks at. Each frame, Update casts a ray from
 * the screen centre, marks named objects as seen, and raises a shared counter when the enteringN
 * trigger objects are looked at in rotation. The counter value then selects which block of effects
 * runs: it opens or locks hinged objects by rewriting their HingeJoint limits, recolours and dims
 * lights, moves or destroys scene objects and plays clips. Start pins the shoeclosetleft and
 * shoeclosetright hinges before any of this. Every stage block is re-applied each frame while
 * count holds its value, and blocks run in source order, so a later block wins when two touch the
 * same joint.
 */
using UnityEngine;

[System.Serializable]
public class b : MonoBehaviour {
	/// <summary>
	/// Guards the count == 13 block so its hinge changes and repositioning happen once; nothing
	/// here clears it.
	/// </summary>
	public bool end = false;
	/// <summary>
	/// Each seenenteringN records that the object named enteringN has already added to count.
	/// Looking at a trigger clears the previous trigger's flag (entering1 clears seenentering4), so
	/// the triggers must be looked at in turn for count to keep rising. Example: entering1,
	/// entering2, entering1 gives count 3, because entering2 cleared seenentering1; entering1 twice
	/// in a row gives only 1.
	/// </summary>
	public bool seenentering1 = false;
	public bool seenentering2 = false;
	public bool seenentering3 = false;
	public bool seenentering4 = false;
	/// <summary>
	/// Sight flags: each is set to true the first frame the centre ray hits an object of the
	/// matching name, and this class never sets it back to false. The stage blocks test these flags
	/// to decide whether hinges open.
	/// </summary>
	public bool chair = false;
	public bool Lamp = false;
	public bool bedblanket = false;
	public bool window = false;
	public bool desk = false;
	public bool table = false;
	public bool bedstandleft = false;
	public bool bedstandright = false;
	public bool toilet = false;
	public bool tub = false;
	public bool sink = false;
	public bool sink2 = false;
	public bool Counter = false;
	public bool cabinet = false;
	public bool smalltable = false;
	public bool pic = false;
	public bool pic1 = false;
	public bool pic2 = false;
	public bool pic3 = false;
	public bool pic4 = false;
	public bool pic5 = false;
	public bool pic6 = false;
	public bool pic7 = false;
	public bool pic8 = false;
	public bool pic9 = false;
	public bool pic10 = false;
	public bool pic11 = false;
	public bool pic12 = false;
	public bool pic13 = false;
	public bool mirror = false;
	public bool shoecloset = false;
	public int locktime = 0;
	/// <summary>
	/// Stage counter, raised only by the enteringN triggers. Every block in Update keys off its
	/// exact value, except the blood spawn, which tests count &gt;= 4.
	/// </summary>
	public int count = 0;
	/// <summary>
	/// Latch so the three blood transforms are instantiated only once.
	/// </summary>
	public bool instantiated = false;
	/// <summary>
	/// Latch so dianestatic is moved into place only on the first count == 9 frame.
	/// </summary>
	public bool dianestaticinst = false;
	public GameObject mirror1;
	public GameObject mirror2;
	public GameObject mirror3;
	public GameObject mirror4;
	public Texture mirrortexture;
    public Animator dooranim;
    public AudioClip jumpScare;
    public AudioClip highStrings;
	public AudioClip lampBreak;
	/// <summary>
	/// World-space positions passed to Instantiate for blood1 to blood3, each spawned with no
	/// rotation.
	/// </summary>
	public Vector3 blood1spawnloc = new Vector3 (2.33f,.02f,-.84f);
	public Vector3 blood2spawnloc = new Vector3 (-2.07f,.01f,-6.26f);
	public Vector3 blood3spawnloc = new Vector3 (-4.28f, 1.93f, -9.61f);
	public Transform blood1;
	public Transform blood2;
	public Transform blood3;
	public GameObject dianeidle;
	public GameObject dianeidle2;
	/// <summary>
	/// Latch so dianeidle2 is moved only on the first count == 5 frame.
	/// </summary>
	public bool dianeidlespawned = false;
	public Vector3 dianeidlespawnloc = new Vector3(-45.27f, -6, 0);
	/// <summary>
	/// Last measured distance from dianeidle2 to this object, refreshed only while count is 6 and
	/// dianeidle2 still exists.
	/// </summary>
	public float ddistance;
	public GameObject walls1;
	public GameObject walls2;
	public GameObject walls3;
	public GameObject walls4;
	/// <summary>
	/// Filled in Start from walls1 to walls4; if an object has no BoxCollider, GetComponent returns
	/// null and the field stays null.
	/// </summary>
	public BoxCollider walls1boxcollider;
	public BoxCollider walls2boxcollider;
	public BoxCollider walls3boxcollider;
	public BoxCollider walls4boxcollider;
	public GameObject light1;
	public GameObject light2;
	public GameObject light3;
	public GameObject light4;
	public GameObject light5;
	public GameObject light6;
	public GameObject light7;
	public GameObject light8;
	public GameObject light9;
	public GameObject light10;
	public GameObject light11;
	public GameObject light12;
	public GameObject light13;
	public GameObject light14;
	public GameObject light15;
	public GameObject light16;
	public GameObject light17;
	public GameObject light18;
	public GameObject light19;
	public GameObject light20;
	public GameObject light21;
	public GameObject light22;
	public GameObject light23;
	public GameObject light24;
	public GameObject dianestatic;
	public Vector3 dianestaticspawnloc = new Vector3(3.52f,.2f,-4.4f);
	/// <summary>
	/// Objects whose HingeJoint limits the stages rewrite. A range of 0..0 holds a joint at zero,
	/// while -85..85 lets it swing.
	/// </summary>
	public GameObject d1obj;
	public GameObject bd1obj;
	public GameObject d2obj;
	public GameObject bd2obj;
	public GameObject bd3obj;
	public GameObject bd4obj;
	public GameObject d3obj;
	public GameObject d4obj;
	public GameObject d5obj;
	public GameObject d6obj;
	public GameObject d7obj;
	public GameObject d8obj;
	public GameObject shoeclosetleft;
	public GameObject shoeclosetright;
	public GameObject dianeend;
    public GameObject lookaround;

	/// <summary>
	/// Caches the wall colliders and pins both shoecloset hinges to 0..0 so they stay still until
	/// the count == 13 stage moves their range. Any unassigned object or missing HingeJoint here
	/// throws.
	/// </summary>
	public virtual void Start () {
		walls1boxcollider = walls1.GetComponent(typeof(BoxCollider)) as BoxCollider;
		walls2boxcollider = walls2.GetComponent(typeof(BoxCollider)) as BoxCollider;
		walls3boxcollider = walls3.GetComponent(typeof(BoxCollider)) as BoxCollider;
		walls4boxcollider = walls4.GetComponent(typeof(BoxCollider)) as BoxCollider;
		float angle = 0;
		// JointLimits is a struct, so the copy read from limits must be changed and assigned back;
		// editing the local alone would not reach the joint. Min and max are each written in a
		// separate read-modify-write round trip.
		JointLimits ShoeClosetLeftLimit = shoeclosetleft.GetComponent<HingeJoint>().limits;
		ShoeClosetLeftLimit.min = angle;
		shoeclosetleft.GetComponent<HingeJoint>().limits = ShoeClosetLeftLimit;
		float z = 0;
		ShoeClosetLeftLimit = shoeclosetleft.GetComponent<HingeJoint>().limits;
		ShoeClosetLeftLimit.max = z;
		shoeclosetleft.GetComponent<HingeJoint>().limits = ShoeClosetLeftLimit;
		float angle2 = 0;
		JointLimits ShoeClosetRightLimit = shoeclosetright.GetComponent<HingeJoint>().limits;
		ShoeClosetRightLimit.min = angle2;
		shoeclosetright.GetComponent<HingeJoint>().limits = ShoeClosetRightLimit;
		float z1 = 0;
		ShoeClosetRightLimit = shoeclosetright.GetComponent<HingeJoint>().limits;
		ShoeClosetRightLimit.max = z1;
		shoeclosetright.GetComponent<HingeJoint>().limits = ShoeClosetRightLimit;
	}

	/// <summary>
	/// First the raycast updates sight flags, count and some hinges, then the count-keyed blocks
	/// apply their effects. All of it repeats every frame, so a joint locked by an early step and
	/// opened by a later step in the same frame ends up open, and vice versa.
	/// </summary>
	public virtual void Update () {
		// Always true, so a test such as table == flag is the same as testing the bool itself.
		bool flag = true;
		// Viewport point (0.5, 0.5) is the screen centre, so the ray follows the camera's view
		// direction. Camera.main must exist or this line throws.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
		RaycastHit hit = new RaycastHit();
		float distance;
		float angle;
		JointLimits Limit;
		// Only colliders within 5 units register. On a miss the name checks are skipped, but the
		// count blocks below still run.
		if (Physics.Raycast(ray,out hit,5)) {
			// Names are matched exactly and case-sensitively.
			if (hit.transform.name == "chair") chair = true;
			if (hit.transform.name == "Lamp") Lamp = true;
			if (hit.transform.name == "bedstandleft") bedstandleft = true;
			if (hit.transform.name == "bedstandright") bedstandright = true;
			if (hit.transform.name == "bedblanket") bedblanket = true;
			if (hit.transform.name == "window") window = true;
			if (hit.transform.name == "desk") desk = true;
			if (hit.transform.name == "table") table = true;
			if (hit.transform.name == "toilet") toilet = true;
			if (hit.transform.name == "tub") tub = true;
			if (hit.transform.name == "sink") sink = true;
			if (hit.transform.name == "sink2") sink2 = true;
			if (hit.transform.name == "Counter") Counter = true;
			if (hit.transform.name == "cabinet") cabinet = true;
			if (hit.transform.name == "smalltable") smalltable = true;
			if (hit.transform.name == "pic") pic = true;
			if (hit.transform.name == "pic1") pic1 = true;
			if (hit.transform.name == "pic2") pic2 = true;
			if (hit.transform.name == "pic3") pic3 = true;
			if (hit.transform.name == "pic4") pic4 = true;
			if (hit.transform.name == "pic5") pic5 = true;
			if (hit.transform.name == "pic6") pic6 = true;
			if (hit.transform.name == "pic7") pic7 = true;
			if (hit.transform.name == "pic8") pic8 = true;
			if (hit.transform.name == "pic1") pic1 = true;
			if (hit.transform.name == "pic9") pic9 = true;
			if (hit.transform.name == "pic10") pic10 = true;
			if (hit.transform.name == "pic11") pic11 = true;
			if (hit.transform.name == "pic12") pic12 = true;
			if (hit.transform.name == "pic13") pic13 = true;
			if (hit.transform.name == "mirror") mirror = true;
			// Looking at shoecloset also destroys lookaround.
			if (hit.transform.name == "shoecloset") {
				shoecloset = true;
                Destroy(lookaround);
			}
			// entering1 locks d8obj and d6obj at 0..0. entering2, entering3 and entering4 each
			// lock one joint and open the one the previous trigger locked: entering2 locks d2obj
			// and opens d8obj, entering3 locks d4obj and opens d2obj, and entering4 locks d6obj
			// and opens d4obj.
			if (hit.transform.name == "entering1") {
				angle = 0;
				Limit = d8obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d8obj.GetComponent<HingeJoint>().limits = Limit;
				float y = 0;
				Limit = d8obj.GetComponent<HingeJoint>().limits;
				Limit.max = y;
				d8obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 0;
				Limit = d6obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d6obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 0;
				Limit = d6obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d6obj.GetComponent<HingeJoint>().limits = Limit;
				// Only the first look since this flag was cleared adds to count. Clearing the
				// previous trigger's flag re-arms that trigger for the next lap.
				if (!seenentering1) {
					count++;
					seenentering1 = true;
					seenentering4 = false;
				}
			}
			if (hit.transform.name == "entering2") {
				angle = 0;
				Limit = d2obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d2obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 0;
				Limit = d2obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d2obj.GetComponent<HingeJoint>().limits = Limit;
				angle = -85;
				Limit = d8obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d8obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d8obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d8obj.GetComponent<HingeJoint>().limits = Limit;
				if (!seenentering2) {
					count++;
					seenentering2 = true;
					seenentering1 = false;
				}
			}
			if (hit.transform.name == "entering3") {
				angle = 0;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 0;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				angle = -85;
				Limit = d2obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d2obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d2obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d2obj.GetComponent<HingeJoint>().limits = Limit;
				if (!seenentering3) {
					count++;
					seenentering3 = true;
					seenentering2 = false;
				}
			}
			if (hit.transform.name == "entering4") {
				angle = 0;
				Limit = d6obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d6obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 0;
				Limit = d6obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d6obj.GetComponent<HingeJoint>().limits = Limit;
				angle = -85;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				if (!seenentering4) {
					count++;
					seenentering4 = true;
					seenentering3 = false;
				}
			}
			// Needs count >= 1. bd1obj is locked, then opened in the same frame if both toilet and
			// tub have been seen. When count is 1, the stage-1 block below relocks bd1obj later in
			// the frame, so the opening holds only at other counts.
			if (hit.transform.name == "mirror" && count >= 1) {
				angle = 0;
				Limit = bd1obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				bd1obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 0;
				Limit = bd1obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				bd1obj.GetComponent<HingeJoint>().limits = Limit;
				if (toilet == flag && tub == flag) {
					angle = -85;
					Limit = bd1obj.GetComponent<HingeJoint>().limits;
					Limit.min = angle;
					bd1obj.GetComponent<HingeJoint>().limits = Limit;
					angle = 85;
					Limit = bd1obj.GetComponent<HingeJoint>().limits;
					Limit.max = angle;
					bd1obj.GetComponent<HingeJoint>().limits = Limit;
				}
			}
		}
		// Stage 1: d1obj, d2obj and bd1obj are locked every frame. Then d1obj opens once
		// shoecloset has been seen, and d2obj opens once table has been seen; both can be open
		// together.
		if (count == 1) {
			angle = 0;
			Limit = d1obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			d1obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d1obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			d1obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d2obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			d2obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d2obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			d2obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = bd1obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			bd1obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = bd1obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			bd1obj.GetComponent<HingeJoint>().limits = Limit;
			if (shoecloset == flag) {
				angle = -85;
				Limit = d1obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d1obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d1obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d1obj.GetComponent<HingeJoint>().limits = Limit;
			}
			if (table == flag) {
				angle = -85;
				Limit = d2obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d2obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d2obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d2obj.GetComponent<HingeJoint>().limits = Limit;
			}
		}
		// Runs on every frame outside the stage blocks. Once count reaches 4 or more and both pic
		// and mirror have been seen, the three blood copies spawn once.
		if (pic == flag && mirror == flag && count >= 4 && !instantiated) {
			Instantiate(blood1,blood1spawnloc,Quaternion.identity);
			Instantiate(blood2,blood2spawnloc,Quaternion.identity);
			Instantiate(blood3,blood3spawnloc,Quaternion.identity);
			instantiated = true;
		}
		// Stage 2: bd1obj opens and bd2obj locks, while d4obj stays locked until window has been
		// seen.
		if (count == 2) {
			angle = -85;
			Limit = bd1obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			bd1obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 85;
			Limit = bd1obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			bd1obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d4obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			d4obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d4obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			d4obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = bd2obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			bd2obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = bd2obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			bd2obj.GetComponent<HingeJoint>().limits = Limit;
			if (window == flag) {
				angle = -85;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
			}
		}
		// Stage 3: several of lights 1 to 6 turn red and most dim to 0.1, as do lights 18 to 20.
		// bd2obj opens, and d8obj is relocked, which overrides an entering2 opening made earlier
		// in the same frame.
		if (count == 3) {
			light2.GetComponent<Light>().color = Color.red;
			light1.GetComponent<Light>().intensity = 0.1f;
			light1.GetComponent<Light>().color = Color.red;
			light3.GetComponent<Light>().intensity = 0.1f;
			light3.GetComponent<Light>().color = Color.red;
			light4.GetComponent<Light>().intensity = 0.1f;
			light5.GetComponent<Light>().intensity = 0.1f;
			light6.GetComponent<Light>().color = Color.red;
			light6.GetComponent<Light>().intensity = 0.1f;
			angle = -85;
			Limit = bd2obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			bd2obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 85;
			Limit = bd2obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			bd2obj.GetComponent<HingeJoint>().limits = Limit;
			light18.GetComponent<Light>().intensity = 0.1f;
			light20.GetComponent<Light>().intensity = 0.1f;
			light19.GetComponent<Light>().intensity = 0.1f;
			angle = 0;
			Limit = d8obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			d8obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d8obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			d8obj.GetComponent<HingeJoint>().limits = Limit;
		}
		// Stage 4: while dianeidle still exists, its distance to this object is measured. Within
		// 25 units, lights 19 to 24 change, lampBreak plays through this object's AudioSource, and
		// dianeidle is destroyed. After Destroy, Unity's null check treats dianeidle as null, so
		// this branch fires only once.
		if (count == 4) {
			if (dianeidle != null) {
				distance = Vector3.Distance(dianeidle.transform.position, transform.position);
				if (distance <= 25)
				{
					light19.GetComponent<Light>().intensity = .1f;
					light20.GetComponent<Light>().intensity = 0.0f;
					light21.GetComponent<Light>().intensity = 0.0f;
					light22.GetComponent<Light>().intensity = 0.0f;
					light23.GetComponent<Light>().intensity = 0.0f;
					light24.GetComponent<Light>().intensity = .1f;
					GetComponent<AudioSource>().PlayOneShot(lampBreak);
					Destroy(dianeidle);
				}
			}
			// bd4obj opens at this stage regardless. d8obj is opened only once pic has been seen;
			// otherwise its limits are left as the raycast steps set them.
			angle = -85;
			Limit = bd4obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			bd4obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 85;
			Limit = bd4obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			bd4obj.GetComponent<HingeJoint>().limits = Limit;
			if (pic == flag) {
				angle = -85;
				Limit = d8obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d8obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d8obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d8obj.GetComponent<HingeJoint>().limits = Limit;
			}
		}
		// Stage 5: lights 7 to 12 turn green at low intensity and dianeidle2 is moved once. d2obj
		// stays locked until both pic8 and pic9 have been seen.
		if (count == 5) {
			light7.GetComponent<Light>().color = Color.green;
			light8.GetComponent<Light>().color = Color.green;
			light9.GetComponent<Light>().color = Color.green;
			light10.GetComponent<Light>().color = Color.green;
			light11.GetComponent<Light>().color = Color.green;
			light12.GetComponent<Light>().color = Color.green;
			light7.GetComponent<Light>().intensity = 0.15f;
			light8.GetComponent<Light>().intensity = 0.15f;
			light9.GetComponent<Light>().intensity = 0.1f;
			light10.GetComponent<Light>().intensity = 0.08f;
			light11.GetComponent<Light>().intensity = 0.08f;
			light12.GetComponent<Light>().intensity = 0.08f;
			if (!dianeidlespawned) {
				dianeidle2.transform.position = new Vector3(-45.27f, 0, 6.9587f);
				dianeidlespawned = true;
			}
			angle = 0;
			Limit = d2obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			d2obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d2obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			d2obj.GetComponent<HingeJoint>().limits = Limit;
			if (pic8 == flag && pic9 == flag) {
				angle = -85;
				Limit = d2obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d2obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d2obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d2obj.GetComponent<HingeJoint>().limits = Limit;
			}
		}
		// Stage 6: nothing happens beyond 25 units. Between 17 and 25 units, light9 goes white at
		// intensity 1; at 17 or less, light9 switches off, lampBreak plays and dianeidle2 is
		// destroyed, which ends this block. Example: a distance of 20 gives the white light; a
		// distance of 15 destroys dianeidle2.
		if (count == 6 && dianeidle2 != null) {
			ddistance = Vector3.Distance(dianeidle2.transform.position, transform.position);
			if (ddistance <= 25){
				if (ddistance <= 17) {
					light9.GetComponent<Light>().intensity = 0;
					Destroy(dianeidle2);
					GetComponent<AudioSource>().PlayOneShot(lampBreak);
				}
				else {
					light9.GetComponent<Light>().intensity = 1;
					light9.GetComponent<Light>().color = Color.white;
					light8.GetComponent<Light>().intensity = 0.1f;
					light7.GetComponent<Light>().intensity = 0.1f;
				}
			}
		}
		// Stage 7: lights 19 to 24 return to 0.1 and d6obj opens.
		if (count == 7) {
			light19.GetComponent<Light>().intensity = 0.1f;
			light20.GetComponent<Light>().intensity = 0.1f;
			light21.GetComponent<Light>().intensity = 0.1f;
			light22.GetComponent<Light>().intensity = 0.1f;
			light23.GetComponent<Light>().intensity = 0.1f;
			light24.GetComponent<Light>().intensity = 0.1f;
			angle = -85;
			Limit = d6obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			d6obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 85;
			Limit = d6obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			d6obj.GetComponent<HingeJoint>().limits = Limit;
		}
		// Stage 9: dianestatic is placed once at dianestaticspawnloc, and lights 7 to 11 and 13
		// drop to 0.1.
		if (count == 9) {
			if (!dianestaticinst) {
				dianestatic.transform.position = dianestaticspawnloc;
				dianestaticinst = true;
			}
			light7.GetComponent<Light>().intensity = 0.1f;
			light8.GetComponent<Light>().intensity = 0.1f;
			light9.GetComponent<Light>().intensity = 0.1f;
			light10.GetComponent<Light>().intensity = 0.1f;
			light11.GetComponent<Light>().intensity = 0.1f;
			light13.GetComponent<Light>().intensity = 0.1f;
		}
		// Stage 10 is re-checked every frame. d4obj opens and the six lights go white at intensity
		// 10 only when all fifteen listed sight flags are true; until then, d4obj stays locked,
		// the lights stay blue and light9 is off.
		if (count == 10) { if (Lamp == flag && pic1 == flag && pic2 == flag && pic3 == flag && pic4 == flag && pic5 == flag && pic6 == flag && pic7 == flag && pic8 == flag && pic9 == flag && pic10 == flag && toilet == flag && tub == flag && bedstandleft == flag && bedstandright == flag) {
				angle = -85;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 85;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				light7.GetComponent<Light>().color = Color.white;
				light8.GetComponent<Light>().color = Color.white;
				light9.GetComponent<Light>().color = Color.white;
				light10.GetComponent<Light>().color = Color.white;
				light11.GetComponent<Light>().color = Color.white;
				light13.GetComponent<Light>().color = Color.white;
				light7.GetComponent<Light>().intensity = 10;
				light8.GetComponent<Light>().intensity = 10;
				light9.GetComponent<Light>().intensity = 10;
				light10.GetComponent<Light>().intensity = 10;
				light11.GetComponent<Light>().intensity = 10;
				light13.GetComponent<Light>().intensity = 10;
			}
			else {
				angle = 0;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.min = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				angle = 0;
				Limit = d4obj.GetComponent<HingeJoint>().limits;
				Limit.max = angle;
				d4obj.GetComponent<HingeJoint>().limits = Limit;
				light7.GetComponent<Light>().color = Color.blue;
				light8.GetComponent<Light>().color = Color.blue;
				light9.GetComponent<Light>().color = Color.blue;
				light10.GetComponent<Light>().color = Color.blue;
				light11.GetComponent<Light>().color = Color.blue;
				light13.GetComponent<Light>().color = Color.blue;
				light9.GetComponent<Light>().intensity = 0;
			}
		}
		// Stage 11: d6obj opens.
		if (count == 11) {
			angle = -85;
			Limit = d6obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			d6obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 85;
			Limit = d6obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			d6obj.GetComponent<HingeJoint>().limits = Limit;
		}
		// Stage 12: lights 1 to 11 and 13 are set to 0.1 intensity, and lights 1 to 6 go back to
		// white.
		if (count == 12) {
			light7.GetComponent<Light>().intensity = 0.1f;
			light8.GetComponent<Light>().intensity = 0.1f;
			light9.GetComponent<Light>().intensity = 0.1f;
			light10.GetComponent<Light>().intensity = 0.1f;
			light11.GetComponent<Light>().intensity = 0.1f;
			light13.GetComponent<Light>().intensity = 0.1f;
			light1.GetComponent<Light>().color = Color.white;
			light2.GetComponent<Light>().color = Color.white;
			light3.GetComponent<Light>().color = Color.white;
			light3.GetComponent<Light>().color = Color.white;
			light4.GetComponent<Light>().color = Color.white;
			light5.GetComponent<Light>().color = Color.white;
			light6.GetComponent<Light>().color = Color.white;
			light1.GetComponent<Light>().intensity = 0.1f;
			light2.GetComponent<Light>().intensity = 0.1f;
			light3.GetComponent<Light>().intensity = 0.1f;
			light4.GetComponent<Light>().intensity = 0.1f;
			light5.GetComponent<Light>().intensity = 0.1f;
			light6.GetComponent<Light>().intensity = 0.1f;
		}
		// Stage 13 runs once, guarded by end. The one-degree ranges hold shoeclosetleft near 105
		// degrees and shoeclosetright near -105. d2obj is locked, and dianeend is moved to a fixed
		// position.
		if (count == 13 && end == false) {
			angle = 105;
			Limit = shoeclosetleft.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			shoeclosetleft.GetComponent<HingeJoint>().limits = Limit;
			angle = 106;
			Limit = shoeclosetleft.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			shoeclosetleft.GetComponent<HingeJoint>().limits = Limit;
			angle = -106;
			Limit = shoeclosetright.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			shoeclosetright.GetComponent<HingeJoint>().limits = Limit;
			angle = -105;
			Limit = shoeclosetright.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			shoeclosetright.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d2obj.GetComponent<HingeJoint>().limits;
			Limit.max = angle;
			d2obj.GetComponent<HingeJoint>().limits = Limit;
			angle = 0;
			Limit = d2obj.GetComponent<HingeJoint>().limits;
			Limit.min = angle;
			d2obj.GetComponent<HingeJoint>().limits = Limit;
			dianeend.transform.position = new Vector3(13.20631f, 0.02821098f, 1.357813f);
			end = true;
		}
	}

}
