/*
 * Builds each scene in code when Engine loads a level. Build sets where the far row starts for
 * that level and calls the matching scene method, which creates objects with Obj, Far, Seen or
 * Trigger and wires the game's components field by field, using reflection where the fields are
 * numbered. Seen places what the player must look at on a ring at eye height around the scene's
 * viewpoint, one 8-degree slot each. Far lines everything else up 10 units apart along x at z 300.
 * Level and Rooms reset eye and slot before placing anything, so each of them fills its ring from
 * the first slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code with the real components, the names, paths, tags and
/// references that the scripts look up, and blank placeholders where only art or sound would be.
/// Things the player looks at stand in rings around the eye, so that each has a clear line of
/// sight; triggers and the rest stand far apart, where no look reaches them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Indexed by level number; Build handles 0 to 4 in this order and builds nothing for any other
	/// number.
	/// </summary>
	public static readonly string[] names = { "Splash", "Start Menu", "Level", "Tesseract", "Rooms" };

	/// <summary>Where the level's player starts; the Steam stats measure distance from here.</summary>
	public static readonly Vector3 spawn = new Vector3(-6.353816f, 1, -0.07389714f);
	/// <summary>Where the player stands to look around the rooms of scene 4, near the places its scripts name.</summary>
	public static readonly Vector3 rooms = new Vector3(14, 1, 12);

	/// <summary>
	/// eye and slot are shared by every Seen call in a scene, and farX by every Far call.
	/// </summary>
	static Vector3 eye;
	static int slot;
	static float farX;

	public static void Build(int level)
	{
		// Rows from different levels start 1000 apart: level 2 starts at 2300, and its first Far
		// object stands at x 2310.
		farX = 300 + level * 1000;
		switch (level)
		{
			case 0: Splash(); break;
			case 1: StartMenu(); break;
			case 2: Level(); break;
			case 3: Tesseract(); break;
			case 4: Rooms(); break;
		}
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		// Parenting first and then zeroing localPosition puts a child exactly on its parent's
		// origin, and a root object at the world origin.
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	/// <summary>An object far from everything else, for triggers and what is never looked at.</summary>
	static GameObject Far(string name, string tag = "Untagged")
	{
		GameObject go = Obj(name, null, tag);
		// farX advances before use, so each call stands 10 further along x. At z 300 the row is
		// far from both viewpoints.
		go.transform.position = new Vector3(farX += 10, 1, 300);
		return go;
	}

	/// <summary>A small solid object in the next slot of the ring around the eye.</summary>
	static GameObject Seen(string name, string tag = "Untagged", float radius = 2.5f)
	{
		GameObject go = Obj(name, null, tag);
		// Each slot is 8 degrees further round, so 45 slots make a full turn, and outer objects
		// (radius over 3) are offset by a further 4 degrees. Example: the first Seen call with
		// radius 2.5 gets 8 degrees and lands about (0.35, 0, 2.48) from the eye; slot 3 at radius
		// 6 gets 28 degrees.
		float angle = (++slot * 8 + (radius > 3 ? 4 : 0)) * Mathf.Deg2Rad;
		// The offset has no y part, so every ringed object stands at eye height unless it is moved
		// afterwards.
		go.transform.position = eye + new Vector3((float)System.Math.Sin(angle), 0, (float)System.Math.Cos(angle)) * radius;
		// The 0.2 box gives a look ray something to hit.
		Solid(go, 0.2f);
		return go;
	}

	static BoxCollider Solid(GameObject go, float size = 1, bool trigger = false)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Trigger(string name, string tag = "Untagged")
	{
		GameObject go = Far(name, tag);
		// A unit trigger box in the far row, for places that are entered rather than looked at.
		Solid(go, 1, true);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
	static AudioSource Source(GameObject go) { return go.AddComponent<AudioSource>(); }
	/// <summary>
	/// Sounds and textures are empty assets that carry only a name.
	/// </summary>
	static AudioClip Sound(string name) { return new AudioClip { name = name }; }
	static Texture2D Blank(string name) { return new Texture2D(1, 1) { name = name }; }
	static Light Lamp(string name, GameObject parent = null) { return Obj(name, parent).AddComponent<Light>(); }

	static GUITexture Picture(string name, float width = 256, float height = 64)
	{
		var picture = Obj(name).AddComponent<GUITexture>();
		picture.texture = Blank(name);
		picture.pixelInset = new Rect(0, 0, width, height);
		return picture;
	}

	static GUIText Label(string name)
	{
		GUIText label = Obj(name).AddComponent<GUIText>();
		// The label shows its own name as its text.
		label.text = name;
		return label;
	}

	static HingeJoint Hinge(GameObject go, float min, float max)
	{
		var hinge = go.AddComponent<HingeJoint>();
		// Limits are in degrees. Equal limits, such as the jail door's 0 and 0, leave no swing.
		hinge.limits = new JointLimits { min = min, max = max };
		return hinge;
	}

	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject go = Far(name, tag);
		// The template is built in the far row and then handed to Engine.Prefab, whose result is
		// what callers configure.
		return Engine.Prefab(go);
	}

	/// <summary>
	/// Fills a public field by name, as with "note" + i. The field must exist and be public for
	/// GetField to find it.
	/// </summary>
	static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }

	static void Splash()
	{
		GameObject splash = Obj("Splash");
		var screen = Add<SplashScreen>(splash);
		screen.splashScreen = Picture("Splash Screen");
		screen.endScreen = Picture("Splash End Screen");
		Source(splash);

		// The Steam object is built in scene 0 only; SteamManager keeps it across later loads.
		GameObject steam = Obj("Steam");
		Add<SteamManager>(steam);
		Add<SteamStatsAndAchievements>(steam);
	}

	static void StartMenu()
	{
		string[] buttons = { "Play", "Options", "Controls", "Credits", "Achievements", "Quit" };
		var button = new Dictionary<string, GameObject>();
		foreach (string name in buttons)
		{
			GameObject go = Obj(name);
			// Each button is a GUITexture with a unit box, plus a WordHover whose texture1 to
			// texture6 get blank textures.
			go.AddComponent<GUITexture>().texture = Blank(name);
			Solid(go);
			var hover = Add<WordHover>(go);
			for (int i = 1; i <= 6; i++) Set(hover, "texture" + i, Blank(name + " " + i));
			button[name] = go;
		}

		// Each menu script sits on its own button and holds references to the other buttons.
		var play = Add<StartMenuPlay>(button["Play"]);
		play.loading = Picture("Loading");
		play.loading.enabled = false;
		play.loading4 = Blank("loading 4");
		// The Quit button serves as exit here and as legal for the options script, and it carries
		// StartMenuLegal below.
		play.exit = button["Quit"]; play.options = button["Options"]; play.controls = button["Controls"];
		play.achievements = button["Achievements"]; play.credits = button["Credits"];

		GameObject securityCamera = Obj("Security Camera");
		Add<Camera>(Obj("Camera", Obj("Cube_002", securityCamera)));
		GameObject hangingLamp = Obj("HangingLamp");
		Lamp("Spotlight", hangingLamp).intensity = 0;
		Lamp("Point light", hangingLamp).intensity = 0;

		var options = Add<StartMenuOptions>(button["Options"]);
		options.play = button["Play"]; options.legal = button["Quit"]; options.achievements = button["Achievements"];
		options.controls = button["Controls"]; options.credits = button["Credits"];

		var controls = Add<StartMenuControls>(button["Controls"]);
		controls.play = button["Play"]; controls.options = button["Options"]; controls.exit = button["Quit"];
		controls.achievements = button["Achievements"]; controls.credits = button["Credits"];
		controls.controls = Picture("Keyboard Controls");
		controls.xboxControls = Picture("Gamepad Controls");

		var credits = Add<StartMenuCredits>(button["Credits"]);
		credits.play = button["Play"]; credits.options = button["Options"]; credits.controls = button["Controls"];
		credits.exit = button["Quit"]; credits.achievements = button["Achievements"];
		credits.credits = Label("Credits Text").gameObject;
		credits.credits2 = Label("Credits Text 2").gameObject;
		// GUIText positions are viewport fractions, so x 0.5 centres the credits, and y -0.25 and
		// -1 start them below the screen.
		credits.credits.transform.position = new Vector3(0.5f, -0.25f, 0);
		credits.credits2.transform.position = new Vector3(0.5f, -1, 0);
		credits.credits.GetComponent<GUIText>().enabled = credits.credits2.GetComponent<GUIText>().enabled = false;
		credits.endScreen = Picture("Credits End Screen");

		var list = Add<StartMenuAchievements>(button["Achievements"]);
		list.play = button["Play"]; list.options = button["Options"]; list.controls = button["Controls"];
		list.exit = button["Quit"]; list.credits = button["Credits"];
		// The bar starts inactive, and its Scrollbar child with it.
		list.bar = Obj("Achievements Bar");
		list.scrollbar = Add<Scrollbar>(Obj("Scrollbar", list.bar));
		// Created directly with a RectTransform, which Obj would not give.
		list.scroll = (RectTransform)new GameObject("Scroll", typeof(RectTransform)).transform;
		list.bar.SetActive(false);
		list.whole = Obj("Achievement List");
		string[] keys = { "expert", "backtoreality", "speedrun", "blind", "deliverance", "detective", "theridgechronicle", "victimnumber1", "victimnumber2", "securityguard" };
		// One key per index 0 to 9. pic[i] is parented under the list and lockedPic[i] is not;
		// both start hidden.
		for (int i = 0; i < 10; i++)
		{
			list.pic[i] = Picture(keys[i]);
			list.pic[i].transform.parent = list.whole.transform;
			list.pic[i].enabled = false;
			list.lockedPic[i] = Picture(keys[i] + " locked");
			list.lockedPic[i].enabled = false;
		}

		Add<StartMenuLegal>(button["Quit"]);
	}

	static void Level()
	{
		// The ring sits at camera height, spawn plus the camera's 0.8 local offset set below, so
		// each ringed object is level with the view.
		eye = spawn + new Vector3(0, 0.8f, 0);
		slot = 0;

		// The player and its camera.
		GameObject player = Obj("First Person Horror", null, "Player");
		player.transform.position = spawn;
		Add<CharacterController>(player);
		Add<CapsuleCollider>(player);
		var pick = Add<PickUpCharacter>(player);
		var achievements = Add<Achievements>(player);
		var single = Add<SingleInteractions>(player);
		Add<Movement>(player);
		Add<CharacterMotor>(player);
		// The body turns only by Mouse X, and the camera below turns only by Mouse Y.
		Add<MouseLook>(player).sensitivityY = 0;
		Add<Crouch>(player);
		var pause = Add<PauseMenu>(player);
		Add<Push>(player);
		Source(player);

		GameObject camera = Obj("Main Camera", player, "MainCamera");
		camera.transform.localPosition = new Vector3(0, 0.8f, 0);
		var cam = Add<Camera>(camera);
		cam.clearFlags = CameraClearFlags.SolidColor;
		var camLook = Add<MouseLook>(camera);
		camLook.sensitivityX = 0;
		Add<PauseMenuCam>(camera);
		Add<SeeSkyBox>(camera);
		Add<CaptureNormals>(camera);
		// CrouchCamera reads the CharacterController on the camera's parent, so the camera must
		// stay a direct child of the player.
		Add<CrouchCamera>(camera);
		var blur = Add<MotionBlur>(camera);
		GameObject rayEmit = Obj("rayEmit", camera);
		GameObject hands = Obj("handsanimations", camera);
		var handAnimator = Add<Animator>(hands);
		GameObject spotlight = Obj("Spotlight", Obj("Armature", hands));
		Add<Light>(spotlight);
		// FlashlightToggle finds PickUpCharacter through transform.root, so the spotlight must
		// stay inside the player's hierarchy.
		Add<FlashlightToggle>(spotlight).flashlightText = Label("Flashlight Text");
		GameObject soloHand = Obj("solohand", hands);
		GameObject flashlight = Obj("flashlight", hands);
		soloHand.SetActive(false);
		flashlight.SetActive(false);

		// What the player reads on screen.
		GUITexture reticle = Picture("Reticle", 16, 16);
		pick.reticle = reticle;
		pick.eButton = Picture("E Button");
		pick.eButton2 = Picture("E Button 2");
		pick.keyPicture = Picture("Key Picture", 128, 128);
		pick.bobbyPinPicture = Picture("Bobby Pin Picture", 128, 128);
		pick.endScreen = Picture("End Screen");
		pick.map = Picture("Map Picture");
		for (int i = 1; i <= 6; i++) Set(pick, "note" + i, Picture("Note Picture " + i));
		// Each label's field name is also its text.
		foreach (string text in new[] { "doorText2", "endTime", "time", "credits", "credits2", "mapText", "cellDoorText", "basementText", "keyText", "endDoorText", "objMapText", "batteryText", "batteryNum", "flipText" })
			Set(pick, text, Label(text));
		pick.pageTurn = Sound("page turn");
		pick.backNote = Blank("note 6 back");
		pick.deathSound = Sound("death");
		pick.deathAudio = Source(Far("Death Audio"));
		pick.rayEmit = rayEmit;
		pick.handAnimator = handAnimator;
		pick.soloHand = soloHand;
		pick.flashlight = flashlight;
		pick.mainCamera = cam;
		pick.camScript = camLook;
		pick.target = Far("Walter Seat").transform;
		pick.target2 = Far("Walter Basement Spot").transform;
		pick.moaning = Far("Moaning");
		Source(pick.moaning);
		pick.table = Far("Radio Table");
		Source(pick.table).mute = true;

		foreach (string badge in new[] { "blind", "deliverance", "securityGuard", "victimNumber1", "victimNumber2", "detective", "speedRun", "backToReality", "expert", "theRidgeChronicle" })
			Set(achievements, badge, Picture(badge + " badge"));

		single.rayEmit = rayEmit;
		single.lockers = new List<GameObject>();
		single.lockersOpen = new List<bool>();
		single.cabinets = new List<GameObject>();
		single.cabinetsOpen = new List<bool>();
		single.eButton = pick.eButton2;
		// SingleInteractions gets six sounds, at indices 0 to 5.
		for (int i = 0; i < 6; i++) single.sounds[i] = Sound("interaction " + i);

		// Things to look at and take, in the ring around the eye.
		GameObject computers = Obj("Computers");
		// Parented under Computers after Seen has placed it, so it keeps its ring position.
		GameObject laptop = Seen("Laptop", "Camera");
		laptop.transform.parent = computers.transform;
		Source(laptop);
		var change = Add<CameraChange>(laptop);
		change.playerCamera = cam;
		change.changeCamera = Label("Change Camera Text");
		for (int i = 1; i <= 10; i++)
		{
			// Each of the ten security cameras is a Cube_002 under its own far object, with a
			// spotlight and a disabled Camera child. Together they fill camera1 to camera10 and
			// cameraTexture1 to cameraTexture10.
			GameObject cube = Obj("Cube_002", Far("security camera " + i));
			Lamp("Spotlight", cube);
			var view = Add<Camera>(Obj("Camera", cube));
			view.enabled = false;
			Set(change, "camera" + i, view);
			Set(change, "cameraTexture" + i, Picture("Camera Texture " + i));
		}
		var radio = Seen("Radio", "Radio");
		var radioSound = Source(radio);
		radioSound.volume = 0.1f;
		// Six notes tagged Note1 to Note6, and three newspapers sharing the Newspaper tag.
		for (int i = 1; i <= 6; i++) Seen("Note" + i, "Note" + i);
		for (int i = 1; i <= 3; i++) Seen("Newspaper " + i, "Newspaper");
		Add<RandomMap>(Seen("3dmap", "Map"));
		Add<RandomLocation>(Seen("RealKey", "PickUp"));
		Seen("Battery", "Battery");
		Seen("bobbypin", "Bobby");
		Seen("LonelyFlashlight", "LonelyFlashlight");

		GameObject exitDoor = Seen("Exit Door", "Door");
		// Both leaves sit on the exit door's origin. Door2 turns by -1 per degree where Door1
		// turns by +1, so an opened pair swings opposite ways, each through 90 degrees.
		pick.door1 = Obj("Exit Door Left", exitDoor);
		Add<Door1>(pick.door1);
		pick.door2 = Obj("Exit Door Right", exitDoor);
		Add<Door2>(pick.door2);

		GameObject jail = Seen("Jail Door");
		// With the door's own box off, the only collider at the jail door is its lock child, which
		// is tagged Flashlight.
		jail.GetComponent<BoxCollider>().enabled = false;
		Hinge(jail, 0, 0);
		Add<Rigidbody>(jail);
		Solid(Obj("lock", jail, "Flashlight"), 0.2f);
		pick.jailDoor = jail;

		// One kinematic battery template serves both the locker's and the cabinet's SpawnBattery.
		GameObject batteryPrefab = Prefab("Battery", "Battery");
		Solid(batteryPrefab, 0.2f);
		Add<Rigidbody>(batteryPrefab).isKinematic = true;
		GameObject locker = Seen("Locker", "Locker");
		Source(locker);
		var lockerBattery = Add<SpawnBattery>(locker);
		lockerBattery.objectName = "Locker";
		lockerBattery.prefab = batteryPrefab.transform;
		GameObject cabinet = Seen("Cabinet", "Cabinet");
		// Lowered from the eye height of 1.8 to 0.3.
		cabinet.transform.position = new Vector3(cabinet.transform.position.x, 0.3f, cabinet.transform.position.z);
		Source(cabinet);
		var cabinetBattery = Add<SpawnBattery>(cabinet);
		cabinetBattery.objectName = "Cabinet";
		cabinetBattery.prefab = batteryPrefab.transform;
		GameObject deskLamp = Seen("DeskLamp", "DeskLamp");
		Source(deskLamp);
		Lamp("DeskLamp Light", deskLamp);
		Lamp("desklampbulby", deskLamp);
		GameObject ventCover = Seen("Vent Cover", "BreakVent");
		Source(ventCover);
		Add<Rigidbody>(ventCover).isKinematic = true;

		PipeBreak pipeBreak = Add<PipeBreak>(Far("Pipe"));
		PipeBreak2 pipeBreak2 = Add<PipeBreak2>(Far("Pipe 2"));
		// Objects named as pipe break triggers stand on the ring, while the pipes and their gas
		// sound sources are in the far row.
		Seen("Pipe Break Trigger");
		Seen("Pipe Break Trigger 2");
		GameObject crate = Far("Crate");
		Solid(crate);
		Add<Rigidbody>(crate);
		// The two pipe types share field names, so they are filled by reflection through
		// MonoBehaviour. Each gets its own broken-pipe template, both at the same spot 1.5 units
		// along -x from the crate.
		foreach (var pipe in new MonoBehaviour[] { pipeBreak, pipeBreak2 })
		{
			Set(pipe, "pipe", pipe.gameObject);
			Set(pipe, "source", Source(pipe.gameObject));
			Set(pipe, "gassource", Source(Far("Gas Sound")));
			Set(pipe, "clip", Sound("pipe break"));
			Set(pipe, "gasspewing", Sound("gas"));
			GameObject broken = Prefab("Broken Pipe");
			broken.transform.position = crate.transform.position + new Vector3(-1.5f, 0, 0);
			Add<PipeForce>(broken);
			Set(pipe, "pipebroken", broken.transform);
		}

		// The kitchen door, Walter upstairs and the end of the game.
		foreach (string name in new[] { "Door_02", "Office Door" })
		{
			// Each door gets two audio sources, DoorSounds, and a hinge that swings up to 85
			// degrees either way.
			GameObject door = Trigger(name);
			Hinge(door, -85, 85);
			Source(door);
			Source(door);
			Add<DoorSounds>(door);
		}
		// Looked up by name after the loop has built it.
		pause.door = GameObject.Find("Door_02");

		GameObject walterUpstairs = Trigger("NEWWALTERFINAL", "Walter");
		Add<WalterTest>(walterUpstairs);
		Source(walterUpstairs).volume = 0;

		GameObject convertCube = Obj("Convert Cube");
		// The convert cubes stand at fixed spots, x 30 with z 0 and z 5, outside both the ring and
		// the far row.
		convertCube.transform.position = new Vector3(30, 0, 0);
		pick.convertCube = convertCube;
		GameObject convertCube2 = Obj("Convert Cube 2");
		convertCube2.transform.position = new Vector3(30, 0, 5);

		// Walter in the basement.
		GameObject walter = Trigger("Walter", "RealWalter");
		// Walter's trigger box is 2 units wide instead of the unit box that Trigger gives.
		walter.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		Add<NavMeshAgent>(walter);
		Add<Animator>(walter);
		Source(walter); Source(walter); Source(walter);
		var basement = Add<WalterBasement>(walter);
		basement.playerPosition = player.transform;
		basement.patrolPoint4 = Far("Patrol Point 4").transform;
		basement.patrolPoint5 = Far("Patrol Point 5").transform;
		basement.patrolPoint6 = Far("Patrol Point 6").transform;
		basement.endPatrolPoint = Far("End Patrol Point").transform;
		// Convert Cube 2 is shared by WalterBasement and RareDeath.
		basement.convertCube2 = convertCube2;
		basement.cam = camera.transform;

		GameObject execution = Far("Execution");
		var rareDeath = Add<RareDeath>(execution);
		rareDeath.convertCube2 = convertCube2;
		rareDeath.walter = walter;
		rareDeath.blackScreen = Picture("Execution Screen");
		rareDeath.blackScreen.color = Color.black;
		rareDeath.blackScreen.transform.parent = execution.transform;
		pick.exacutionCamera = Add<Camera>(Obj("Execution Camera", execution));
		pick.exacutionCamera.enabled = false;
		// The execution group starts inactive, and its disabled camera and black screen with it.
		execution.SetActive(false);
		pick.exacution = execution;
		Trigger("Rare Death", "RareDeath");

		// Movement takes StandUp as entering the basement and StandUp2 as leaving it.
		foreach (string tag in new[] { "StandUp", "StandUp2", "Vent", "Victim1", "Victim2" }) Trigger(tag + " Trigger", tag);

		pause.reticle = reticle.gameObject;
		pause.flashlight = spotlight;
		pause.blurScript = blur;

		// Scares and hallucinations.
		GameObject hallucination = Prefab("Hallucination");
		Add<Rigidbody>(hallucination);
		GameObject hallucinationTrigger = Trigger("Hallucination Trigger");
		Add<MeshRenderer>(hallucinationTrigger);
		Source(hallucinationTrigger);
		var hallucinations = Add<Hallucinations>(hallucinationTrigger);
		hallucinations.walter = walterUpstairs;
		hallucinations.walter2 = walter;
		// Hallucinations receives the template's Rigidbody, not the object.
		hallucinations.walterPrefab = hallucination.GetComponent<Rigidbody>();
		hallucinations.sound = Sound("hallucination");

		// Radius 6 puts the cross and the wife on the outer ring, 4 degrees off the inner slots.
		GameObject cross = Seen("Cross", "Untagged", 6);
		GameObject wife = Seen("Walters Wife 1 (2)", "Untagged", 6);
		Add<MeshRenderer>(wife);
		Source(wife);
		var altarDiane = Add<AltarDiane>(wife);
		altarDiane.player = player.transform;
		altarDiane.cam = cam;
		altarDiane.walterswife = wife;
		altarDiane.animator = Add<Animator>(wife);
		altarDiane.jumpscare = Sound("scream");
		var altar = Add<AltarSpooks>(Far("Altar"));
		// Both fires are tagged Fire.
		for (int i = 1; i <= 2; i++) Add<ParticleSystem>(Far("Fire " + i, "Fire"));
		altar.diane = wife;
		altar.maincam = cam;
		altar.blockdoor = Far("Block Door");
		altar.firesound = Source(altar.gameObject);
		altar.fireloop = Sound("fire");

		GameObject basementWife = Far("Walters Wife 2");
		Solid(basementWife, 0.5f);
		Add<MeshRenderer>(basementWife);
		Source(basementWife);
		var basementDiane = Add<BasementDiane>(basementWife);
		basementDiane.player = player.transform;
		basementDiane.animator = Add<Animator>(basementWife);
		basementDiane.jumpscare = Sound("scream");

		// Breakables, lights and the rest of the level.
		GameObject brokenBottle = Prefab("Broken Bottle");
		GameObject bottle = Trigger("Bottle");
		Add<MeshRenderer>(bottle);
		Source(bottle);
		// Movement sets its bottle flag and bottlePos when the player enters any collider carrying
		// BottleBreak, such as this trigger.
		var bottleBreak = Add<BottleBreak>(bottle);
		bottleBreak.breakSound = Sound("bottle");
		bottleBreak.brokenBottle = brokenBottle.transform;

		GameObject breakLight = Trigger("Break Light");
		Add<Light>(breakLight);
		Add<LensFlare>(breakLight);
		Add<Halo>(breakLight);
		Source(breakLight);
		GameObject coupole = Far("Coupole");
		foreach (string effect in new[] { "Smoke", "Flare", "Sparks" }) Add<ParticleSystem>(Obj(effect, coupole));
		Add<BreakLight>(breakLight).coupole = coupole;
		GameObject breakLight2 = Trigger("Break Light 2");
		Add<Light>(breakLight2);
		Add<BreakLight2>(breakLight2);

		GameObject flickerLamp = Far("Flicker Lamp");
		// The flicker lamp and its child point light both start at intensity 2.
		Add<Light>(flickerLamp).intensity = 2;
		Add<LampFlicker>(flickerLamp).point = Lamp("Flicker Lamp Point", flickerLamp).gameObject;
		flickerLamp.GetComponent<LampFlicker>().point.GetComponent<Light>().intensity = 2;

		GameObject ventLid = Trigger("Vent Lid");
		Add<Rigidbody>(ventLid).isKinematic = true;
		Source(ventLid);
		Add<VentBreak>(ventLid);

		GameObject cellDoor = Trigger("Cell Door");
		// Keeps its far-row x but moves to z 0.05.
		cellDoor.transform.position = new Vector3(cellDoor.transform.position.x, 1, 0.05f);
		Source(cellDoor);
		Add<JailDoor>(cellDoor);

		GameObject machine = Trigger("Answering Machine");
		Source(machine);
		Source(machine);
		var messages = Add<dianeMessages>(machine);
		for (int i = 1; i <= 5; i++) Set(messages, "message" + i, Sound("message " + i));

		// Nine hanging lamps continue the far row, at height 5.
		for (int i = 1; i <= 9; i++) Lamp("HangingLamp" + i).transform.position = new Vector3(farX += 10, 5, 300);
		Add<RandomLamps>(Far("Lamp Shuffler"));

		GameObject blackHole = Far("Black Hole");
		Add<SphereCollider>(blackHole).isTrigger = true;
		Add<MeshRenderer>(blackHole);
		var glitch = Add<Glitch>(blackHole);
		glitch.glitchySound = Source(blackHole);
		// Rooms later reaches the level's player through this field, by finding the Black Hole.
		glitch.player = player;
		glitch.texture = Blank("banner");
		glitch.banner = Far("Banner");
		Add<MeshRenderer>(glitch.banner);
		glitch.hands = soloHand;

		Add<guiTextSet>(Label("Controls Text").gameObject);
		var initialization = Add<Initialization>(Far("Initialization"));
		initialization.handsanimations = hands;
		initialization.hands = soloHand;
		initialization.flashlight = flashlight;
		var gasLeak = Add<GasLeakStarter>(Far("Gas Leak"));
		gasLeak.source = Source(gasLeak.gameObject);
		gasLeak.clip = Sound("gas leak");
		GameObject guard = Far("Guard");
		Add<Animator>(guard);
		Add<DoneHashIDs>(guard);
		// DonePlayerInventory goes on the player; the other Done components sit on far objects.
		Add<DonePlayerInventory>(player);
		Add<DoneTags>(Far("Tags"));
	}

	static void Tesseract()
	{
		GameObject player = Obj("First Person Horror", null, "Player");
		// The tesseract player starts at z -500, well apart from the far row.
		player.transform.position = new Vector3(0, 1, -500);
		Add<CharacterController>(player);
		Add<MovementTesseract>(player);
		Add<CharacterMotor>(player);
		for (int i = 0; i < 10; i++) Source(player);
		Trigger("Teleport");
		Far("Convert Cube");
	}

	static void Rooms()
	{
		// The rooms ring is centred 0.8 above the rooms point, at camera height, and its slots
		// start over from the first.
		eye = rooms + new Vector3(0, 0.8f, 0);
		slot = 0;
		// The b component sits on the Rooms object at the rooms point.
		var loop = Add<b>(Obj("Rooms"));
		loop.transform.position = rooms;
		Source(loop.gameObject);
		loop.lampBreak = Sound("lamp break");
		loop.jumpScare = Sound("jump scare");
		loop.highStrings = Sound("high strings");
		loop.mirrortexture = Blank("mirror");
		loop.dooranim = Add<Animator>(Far("Room Door"));
		foreach (string seen in new[] { "entering1", "entering2", "entering3", "entering4", "chair", "Lamp", "bedstandleft", "bedstandright", "bedblanket", "window", "desk", "table", "toilet", "tub", "sink", "sink2", "Counter", "cabinet", "smalltable", "pic", "mirror" })
			Seen(seen);
		for (int i = 1; i <= 13; i++) Seen("pic" + i);
		loop.lookaround = Far("lookaround");
		GameObject shoeCloset = Seen("shoecloset");
		loop.shoeclosetleft = Obj("shoecloset left", shoeCloset);
		loop.shoeclosetright = Obj("shoecloset right", shoeCloset);
		Hinge(loop.shoeclosetleft, -105, 105);
		Hinge(loop.shoeclosetright, -105, 105);
		for (int i = 1; i <= 4; i++)
		{
			Set(loop, "mirror" + i, Far("room mirror " + i));
			// Each mirror field is read back by reflection so the far mirror object can get a
			// MeshRenderer.
			Add<MeshRenderer>((GameObject)typeof(b).GetField("mirror" + i).GetValue(loop));
			GameObject walls = Far("walls " + i);
			Solid(walls, 0.5f);
			Set(loop, "walls" + i, walls);
		}
		for (int i = 1; i <= 3; i++) Set(loop, "blood" + i, Prefab("blood " + i).transform);
		// Twenty-four lights become children of the Rooms object, at its origin.
		for (int i = 1; i <= 24; i++) Set(loop, "light" + i, Lamp("room light " + i, loop.gameObject).gameObject);
		// Twelve hinged doors, each swinging up to 85 degrees either way, are set into fields of
		// the same name.
		foreach (string door in new[] { "d1obj", "bd1obj", "d2obj", "bd2obj", "bd3obj", "bd4obj", "d3obj", "d4obj", "d5obj", "d6obj", "d7obj", "d8obj" })
		{
			GameObject go = Far(door);
			Hinge(go, -85, 85);
			Set(loop, door, go);
		}
		loop.dianeidle = Obj("diane idle");
		// diane idle stands 10 units along x from the rooms point rather than in the far row.
		loop.dianeidle.transform.position = rooms + new Vector3(10, 0, 0);
		loop.dianeidle2 = Far("diane idle 2");
		loop.dianestatic = Far("diane static");

		GameObject end = Far("Diane End");
		Add<MeshRenderer>(end);
		Source(end);
		var dianeEnd = Add<DIaneEnd>(end);
		// The level's player, which the black hole keeps while the tesseract has its own.
		GameObject blackHole = GameObject.Find("Black Hole");
		dianeEnd.player = (blackHole != null ? blackHole.GetComponent<Glitch>().player : GameObject.Find("First Person Horror")).transform;
		dianeEnd.diane = end;
		dianeEnd.animator = Add<Animator>(end);
		dianeEnd.jumpscare = Sound("scream");
		loop.dianeend = end;

		var summon = Add<SummonRoom>(Far("Summon Room"));
		Seen("summon mirror");
		// Looked up by name right after Seen has created it.
		summon.summonmirror = GameObject.Find("summon mirror");
		summon.paddedCell = Seen("padded cell");
		summon.deletemirror = Far("delete mirror");
		summon.d6obj = loop.d6obj;
		summon.mirrortexture = Blank("mirror");
		// SummonRoom shares the four mirrors already set on the b component.
		for (int i = 1; i <= 4; i++) Set(summon, "mirror" + i, loop.GetType().GetField("mirror" + i).GetValue(loop));
		summon.spooksource = Source(summon.gameObject);
		summon.spooksound = Sound("spook");

		var bathroom = Add<BathroomDoor>(Far("Bathroom"));
		Seen("Bathroom Collider");
		bathroom.door = Far("Bathroom Door");
		Hinge(bathroom.door, -105, 105);
		// This Walters Wife 2 stands on the ring, unlike the level's far object of the same name.
		bathroom.dianebath = Seen("Walters Wife 2");

		GameObject numbers = Seen("Numberspook", "Untagged", 6);
		Add<MeshRenderer>(numbers);
		var spook = Add<NumberSpook>(numbers);
		spook.texture1 = Blank("number 1");
		spook.texture2 = Blank("number 2");
		spook.texture3 = Blank("number 3");

		foreach (string ragdoll in new[] { "Walters Wife ragdoll", "Walters Wife ragdoll2" })
		{
			GameObject go = Seen(ragdoll, "Untagged", 6);
			// The name ending in 2 gets Ragdolldiane2 and the other gets RagdollDiane; both are
			// filled through the same field names.
			var doll = ragdoll.EndsWith("2") ? (MonoBehaviour)Add<Ragdolldiane2>(go) : Add<RagdollDiane>(go);
			Set(doll, "animator", Add<Animator>(go));
			Set(doll, "audiosource", Source(go));
			Set(doll, "sound", Sound("fall"));
			Set(doll, "self", go);
		}
	}
}

/// <summary>Placeholder for the camera's motion blur image effect, which only the renderer would draw.</summary>
public class MotionBlur : MonoBehaviour { }
