// The levels' objects, built in code where the engine would load its scenes: the names, tags,
// components and field values that the scripts look up or read. Art and sound are blank
// placeholders with names.
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Centred on a picture's place: 800 by 600 pixels, reaching 400 either side and 300 above and
	/// below.
	/// </summary>
	static readonly Rect fullScreen = new Rect(-400, -300, 800, 600);

	/// <summary>Lets Application.LoadLevel reach each builder.</summary>
	public static void Register()
	{
		// Engine.Start and Application.LoadLevel index this table, so these four numbers are the
		// only levels that load; another index makes Engine.Load's lookup throw. Each builder runs
		// while the engine holds Awake and OnEnable back, and they follow once it returns.
		Engine.levels[0] = Menu;
		Engine.levels[1] = Game;
		Engine.levels[2] = Ending;
		Engine.levels[3] = Slides;
	}

	static Texture2D Art(string name) { return new Texture2D(name); }

	static AudioClip Sound(string name, float length) { return new AudioClip(name, length); }

	/// <summary>
	/// Spreads the values evenly over time 0 to 1. For example, Curve(1, 0.4f, 1) keys (0, 1),
	/// (0.5, 0.4) and (1, 1), so Evaluate(0.25) gives 0.7.
	/// </summary>
	static AnimationCurve Curve(params float[] values)
	{
		Keyframe[] keys = new Keyframe[values.Length];
		for (int i = 0; i < values.Length; i++)
			keys[i] = new Keyframe(i / (values.Length - 1f), values[i]);
		return new AnimationCurve(keys);
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		// The parent is set before the position, so the given position is where the object ends up
		// in the world.
		o.transform.parent = parent;
		o.transform.position = position;
		return o;
	}

	/// <summary>An image at a place on the screen (x and y as parts of it, z the order), offset and sized in pixels.</summary>
	static GUITexture Picture(string name, Vector3 place, Rect inset, Texture texture, Transform parent = null)
	{
		GUITexture picture = Make(name, place, parent).AddComponent<GUITexture>();
		picture.pixelInset = inset;
		picture.texture = texture;
		return picture;
	}

	/// <summary>
	/// Whatever texture the picture had is replaced by the normal art, so callers pass null. The
	/// hover art and click sound are found by adding " hover" and " click" to the same name.
	/// </summary>
	static T Button<T>(GUITexture picture, string art) where T : Button
	{
		picture.gameObject.AddComponent<AudioSource>().clip = Sound(art + " click", 0.3f);
		T button = picture.gameObject.AddComponent<T>();
		button.normal = Art(art);
		button.hover = Art(art + " hover");
		picture.texture = button.normal;
		return button;
	}

	static GameObject MainCamera(Vector3 position, Quaternion rotation)
	{
		GameObject camera = Make("Main Camera", position);
		camera.transform.rotation = rotation;
		// Camera.main finds the camera by this tag. Engine.Pointed's ray and Program.Point both go
		// through it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Menu()
	{
		AudioSource music = MainCamera(new Vector3(0, 1, -10), Quaternion.identity).AddComponent<AudioSource>();
		music.clip = Sound("menu music", 180);
		music.Play();
		// Engine.Load leaves objects under a kept root alone, so a GlobalVars from an earlier load
		// may still be here; this stops a second one being made.
		if (GameObject.Find("GlobalVars") == null)
			Make("GlobalVars", Vector3.zero).AddComponent<GlobalVars>();
		Make("manager", Vector3.zero).AddComponent<MenuManager>();
		// The strip is 4800 pixels wide, six 800-pixel screens side by side, starting at the left
		// edge of the first.
		GUITexture menu = Picture("menu", new Vector3(0.5f, 0.5f, 0), new Rect(-400, -300, 4800, 600), Art("menu strip"));
		menu.gameObject.AddComponent<MenuScroller>();
		Button<StartButton>(Picture("start", new Vector3(0.5f, 0.3f, 1), new Rect(-60, -20, 120, 40), null, menu.transform), "start");
		Button<SwapMenuButton>(Picture("credits button", new Vector3(0.5f, 0.2f, 1), new Rect(-60, -20, 120, 40), null, menu.transform), "credits button");
		Picture("PCdown", new Vector3(0.5f, 0.5f, 0.5f), fullScreen, Art("PC down"), menu.transform);
		// The start button, the credits button and PCdown go out of play. Inactive objects are
		// neither listed by Engine.Screen nor pointed at, and Engine.Release wakes only active
		// ones, so their Awake waits until something activates them.
		foreach (Transform child in menu.transform)
			child.gameObject.active = false;
		// The credits top edge sits 400 pixels above centre and the bottom 2215 below. At z 2 it
		// beats the menu (0) and its buttons (1) when the pointer falls on both, and the intro at
		// z 3 covers everything.
		CreditsScroller credits = Button<CreditsScroller>(Picture("credits", new Vector3(0.5f, 0.5f, 2), new Rect(-400, -2215, 800, 2615), null), "credits");
		// With hover the same as normal, pointing at the credits leaves their art unchanged.
		credits.hover = credits.normal;
		Picture("intro", new Vector3(0.5f, 0.5f, 3), fullScreen, Art("intro"));
	}

	/// <summary>The player starts facing 65 degrees round from the z axis (as PlayerController turns her); places are given ahead of her and to her right.</summary>
	static Vector3 At(float ahead, float right, float height)
	{
		// For example, At(1, 0, 0) is one unit ahead: about (0.906, 0, 0.423), that is (sin 65°,
		// 0, cos 65°).
		return Quaternion.Euler(0, 65, 0) * new Vector3(right, height, ahead);
	}

	/// <summary>What every character has: sounds, animation, a look, a body, warmth, a hand and the cross-fade.</summary>
	static GameObject Body(string name, Vector3 position, string tag, Vector3 faces)
	{
		GameObject o = Make(name, position);
		o.tag = tag;
		// Looking at a point at the body's own height turns it only about the vertical, so it
		// stays upright.
		o.transform.LookAt(new Vector3(faces.x, position.y, faces.z));
		o.AddComponent<AudioSource>();
		Animation animation = o.AddComponent<Animation>();
		Renderer look = o.AddComponent<Renderer>();
		look.material = new Material();
		CapsuleCollider body = o.AddComponent<CapsuleCollider>();
		// Callers place the body 0.9 above the ground, half this height, so the capsule stands on
		// y 0.
		body.height = 1.8f;
		o.AddComponent<Rigidbody>().isKinematic = true;
		o.AddComponent<WarmthMeter>();
		// The hand goes 0.3 to the right and 0.2 ahead in the body's own turn. That turn is
		// already set by LookAt, and parenting keeps the hand with the body.
		o.AddComponent<ItemSlot>().rightHand = Make("RightHand", o.transform.position + o.transform.rotation * new Vector3(0.3f, 0, 0.2f), o.transform).transform;
		XFade fade = o.AddComponent<XFade>();
		fade.m_Animation = animation;
		fade.m_Material = look.material;
		fade.m_AnimationCurve = Curve(1, 0.4f, 1);
		return o;
	}

	static T Person<T>(GameObject o) where T : Character
	{
		T c = o.AddComponent<T>();
		c.m_WalkingAudio = Sound("footsteps", 0.8f);
		c.m_WalkingColdAudio = Sound("cold footsteps", 0.8f);
		c.m_WalkingFreezingAudio = Sound("freezing footsteps", 0.8f);
		c.death1 = Sound("death 1", 2);
		c.death2 = Sound("death 2", 2);
		return c;
	}

	static Character Npc(string name, Vector3 ground, Vector3 faces)
	{
		GameObject o = Body(name, ground + Vector3.up * 0.9f, "Character", faces);
		Character c = Person<Character>(o);
		c.characterName = name;
		// This is a second AudioSource, separate from the one Body added, so NPC lines and the
		// body's other sounds each have their own source.
		c.m_NpcAudio = o.AddComponent<AudioSource>();
		return c;
	}

	static GermanSoldier Soldier(string name, Vector3 ground, string wants, Transform fire, Transform house)
	{
		// At(0, 0, 0) is the origin, where the player starts, so each soldier turns towards her.
		GermanSoldier soldier = Npc(name, ground, At(0, 0, 0)).gameObject.AddComponent<GermanSoldier>();
		// The strings match the names the items are built with below; the wandering soldier gets
		// an empty one.
		soldier.m_ItemToLookFor = wants;
		soldier.m_Fire = fire;
		soldier.m_House = house;
		soldier.m_TimeBetweenUpdates = 0.1f;
		soldier.m_AudioWhileWandering = new AudioClip[] { Sound("German muttering", 1.5f), Sound("German cough", 1) };
		soldier.m_AudioWhileFollowing = new AudioClip[] { Sound("German thanks", 1.5f) };
		soldier.m_AudioWhileAtFire = new AudioClip[] { Sound("German sigh at the fire", 2) };
		soldier.m_AudioMinInterval = 4;
		soldier.m_AudioMaxInterval = 9;
		soldier.m_AnimationToPlayAtFire = "WarmingHimself";
		return soldier;
	}

	/// <summary>An item lying on the ground, named by its itemName.</summary>
	static T Thing<T>(string name, Vector3 ground) where T : Item
	{
		// The raise is half the 0.3 box, so the box rests on the ground's top at y 0.
		GameObject o = Make(name, ground + Vector3.up * 0.15f);
		o.tag = "Item";
		o.AddComponent<Renderer>().material = new Material();
		o.AddComponent<AudioSource>();
		o.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		o.AddComponent<Rigidbody>();
		T item = o.AddComponent<T>();
		item.pickUpSound = Sound(name + " pick-up", 0.5f);
		item.dropSound = Sound(name + " drop", 0.5f);
		item.fireSound = Sound(name + " thrown in", 0.5f);
		return item;
	}

	/// <summary>Kept out of play: the original for Instantiate.</summary>
	static Transform Overlay(string name)
	{
		GUITexture overlay = Picture(name + " overlay", new Vector3(0.5f, 0.5f, 20), fullScreen, Art(name + " close-up"));
		overlay.gameObject.AddComponent<ScreenOverlay>();
		overlay.gameObject.active = false;
		return overlay.transform;
	}

	/// <summary>Kept out of play: the original for Instantiate.</summary>
	static Transform Match()
	{
		GameObject match = Make("match", Vector3.zero);
		match.AddComponent<AudioSource>().clip = Sound("match strike", 1);
		match.AddComponent<SingleMatch>();
		match.active = false;
		return match.transform;
	}

	/// <summary>A plane that shows one of the player's cameras.</summary>
	static MaterialOpacity Plane(string name, Color color)
	{
		// The plane sits fifty units under the ground's collider, which spans y -1 to 0.
		GameObject plane = Make(name, new Vector3(0, -50, 0));
		plane.AddComponent<Renderer>().material = new Material();
		MaterialOpacity opacity = plane.AddComponent<MaterialOpacity>();
		opacity.color = color;
		return opacity;
	}

	static void Game()
	{
		GameObject terrain = Make("Terrain", Vector3.zero);
		terrain.AddComponent<Terrain>();
		BoxCollider ground = terrain.AddComponent<BoxCollider>();
		// The 200 by 200 box is centred 0.5 down, so its top face is the ground at y 0.
		ground.size = new Vector3(200, 1, 200);
		ground.center = new Vector3(0, -0.5f, 0);
		terrain.AddComponent<ClickHandler>();

		GameObject fire = Make("Fire", Vector3.zero);
		fire.tag = "Fire";
		fire.AddComponent<Fire>();
		fire.AddComponent<FireCursor>();
		// Rays count triggers, so the triggers reach from below the ground to above the middle of a
		// character standing on an item (1.2): its ray down starts inside them and skips them, where
		// one from above would lift it. The fireplace's stays low enough for the pointer's ray to the
		// ground beyond it to pass over it.
		BoxCollider heat = fire.AddComponent<BoxCollider>();
		heat.isTrigger = true;
		heat.size = new Vector3(3, 3, 3);
		heat.center = new Vector3(0, 1, 0);
		GameObject flames = Make("Flames", Vector3.zero, fire.transform);
		flames.AddComponent<ParticleEmitter>();
		flames.AddComponent<Renderer>();
		Make("Firelight", Vector3.up, fire.transform).AddComponent<Light>();
		// The fire and its children stay out of play as the template. Fireplace.fire points at it,
		// and the Instantiate below makes an active copy.
		fire.SetActiveRecursively(false);

		GameObject fireplace = Make("Fireplace", At(3.2f, 0.3f, 0));
		fireplace.tag = "Fireplace";
		fireplace.AddComponent<Renderer>();
		Fireplace hearth = fireplace.AddComponent<Fireplace>();
		hearth.fire = fire.transform;
		hearth.m_FireAmbient = Sound("fire crackle", 10);
		BoxCollider grate = fireplace.AddComponent<BoxCollider>();
		grate.isTrigger = true;
		grate.size = new Vector3(0.8f, 1.8f, 0.8f);
		// The grate spans y -0.5 to 1.3, against the fire trigger's -0.5 to 2.5.
		grate.center = new Vector3(0, 0.4f, 0);

		// The clone takes the template's public field values. The fuel set next changes only the
		// clone, whose name would otherwise be "Fire(Clone)".
		GameObject home = (GameObject)Object.Instantiate(fire, At(12, 0, 0), Quaternion.identity);
		home.name = "Home Fire";
		home.GetComponent<Fire>().fuel = 100000;
		GameObject house = Make("House", At(12, -2, 0.9f));
		house.AddComponent<Renderer>();
		Make("NPC Limit", At(10, 10, 0));

		GUITexture pause = Picture("Pause", new Vector3(0.5f, 0.5f, 10), fullScreen, Art("pause screen"));
		pause.gameObject.AddComponent<PauseScreen>();
		// The quit button is a child of the pause screen, one step in front of it.
		Button<QuitButton>(Picture("Quit", new Vector3(0.5f, 0.25f, 11), new Rect(-60, -20, 120, 40), null, pause.transform), "quit");

		// The height 0.9 is half the body, as with the NPCs; the second point, one unit further
		// ahead, makes her face along the 65° line.
		Vector3 start = At(0, 0, 0.9f);
		GameObject player = Body("Player", start, "Player", At(1, 0, 0.9f));
		// The point is 3.5 up and 0.5 behind, tilted 60° down. The main camera is made at its pose
		// but not under it.
		GameObject cameraPoint = Make("CameraPoint", start + player.transform.rotation * new Vector3(0, 3.5f, -0.5f), player.transform);
		cameraPoint.transform.rotation = player.transform.rotation * Quaternion.Euler(60, 0, 0);
		GameObject mainCamera = MainCamera(cameraPoint.transform.position, cameraPoint.transform.rotation);
		mainCamera.AddComponent<AudioSource>();
		mainCamera.AddComponent<Fade>().blank = Art("blank");
		Make("PlayerOddCamera", start, player.transform).AddComponent<Camera>();
		Make("PlayerEvenCamera", start, player.transform).AddComponent<Camera>();
		PlayerCharacter me = Person<PlayerCharacter>(player);
		me.characterName = "me";
		me.drink = Sound("drink", 2);
		me.m_FreezingTexture1 = Art("frost 1");
		me.m_FreezingTexture2 = Art("frost 2");
		me.m_FreezingTexture3 = Art("frost 3");
		WarmthMeter warmth = player.GetComponent<WarmthMeter>();
		warmth.ice1 = Sound("ice 1", 1);
		warmth.ice2 = Sound("ice 2", 1);
		PlayerGUI gui = player.AddComponent<PlayerGUI>();
		gui.pause = pause;
		gui.normalCursor = Art("cursor");
		gui.dropCursor = Art("drop cursor");
		gui.fireDropCursor = Art("fire drop cursor");
		gui.pickUpCursor = Art("pick-up cursor");
		gui.pickupGray = Art("grey pick-up cursor");
		gui.giveCursor = Art("give cursor");
		gui.fadedGive = Art("faded give cursor");
		player.AddComponent<PlayerController>();
		CameraRenderTexture cameras = player.AddComponent<CameraRenderTexture>();
		// The two planes differ only in opacity: half for the odd camera, a quarter for the even.
		cameras.oddMaterialOpacity = Plane("Odd Plane", new Color(1, 1, 1, 0.5f));
		cameras.evenMaterialOpacity = Plane("Even Plane", new Color(1, 1, 1, 0.25f));

		// Items lie near the start: five ahead, from 1 to 2.2 units, and five behind, from 1.5 to
		// 2.5.
		Thing<Log>("log", At(1.5f, 0, 0));
		Thing<Matches>("matches", At(1, -0.9f, 0)).match = Match();
		Thing<Torch>("torch", At(1, 0.9f, 0));
		Letter letter = Thing<Letter>("letter", At(2.2f, -1.2f, 0));
		letter.overlay = Overlay("letter");
		letter.audio.clip = Sound("letter rustle", 1);
		Thing<Gun>("gun", At(-1.5f, 1, 0)).audio.clip = Sound("gun shot", 1);
		Thing<Photo>("photo", At(-1.5f, -1, 0)).overlay = Overlay("photo");
		Thing<Flask>("flask", At(-1.5f, 0, 0));
		Thing<Crucifix>("crucifix", At(-2.5f, 0.5f, 0));
		Harmonica harmonica = Thing<Harmonica>("harmonica", At(-2.5f, -0.5f, 0));
		harmonica.britNormal = Sound("British tune", 3);
		harmonica.britCold = Sound("British tune, cold", 3);
		harmonica.britFreezing = Sound("British tune, freezing", 3);
		harmonica.germanNormal = Sound("German tune", 3);
		harmonica.germanCold = Sound("German tune, cold", 3);
		harmonica.germanFreezing = Sound("German tune, freezing", 3);

		Soldier("German Soldier Letter", At(8, -5, 0), "letter", home.transform, house.transform);
		Soldier("German Soldier Photo", At(8, 5, 0), "photo", home.transform, house.transform);
		Soldier("German Soldier Praying Stationary", At(16, -5, 0), "crucifix", home.transform, house.transform);
		Soldier("German Soldier Flask", At(16, 5, 0), "flask", home.transform, house.transform);
		// This soldier wants nothing and starts where the NPC Limit marker stands.
		Soldier("German Soldier Wandering", At(10, 10, 0), "", home.transform, house.transform).m_IsWandering = true;
		CharacterBehaviourDyingReligious dying = Npc("Dying Soldier", At(5, -4, 0), At(0, 0, 0)).gameObject.AddComponent<CharacterBehaviourDyingReligious>();
		dying.sfxLaugh = Sound("dying laugh", 2);
		dying.sfxCry = Sound("dying cry", 2);
		dying.sfxMoan = Sound("dying moan", 2);
		dying.sfxPray = Sound("dying prayer", 2);
		CharacterBehaviourScavenge scavenger = Npc("Scavenger", At(-6, 6, 0), At(0, 0, 0)).gameObject.AddComponent<CharacterBehaviourScavenge>();
		// The only fire the scavenger knows is the home fire clone, not the template.
		scavenger.m_FireLocations = new Transform[] { home.transform };
		scavenger.m_TimeBetweenUpdates = 0.1f;
	}

	static void Ending()
	{
		MainCamera(Vector3.zero, Quaternion.identity);
		GUITexture background = Picture("bg", new Vector3(0.5f, 0.5f, 0), fullScreen, Art("ending background"));
		EndGraphic end = Picture("end", new Vector3(0.5f, 0.5f, 1), fullScreen, null).gameObject.AddComponent<EndGraphic>();
		end.blank = Art("blank");
		end.bg = background;
		// The array holds three groups of eight. For saved = 3, the album cover goes to index 2,
		// the bird to 10 and the bird's name to 18.
		end.birds = new Texture2D[24];
		for (int saved = 1; saved <= 8; saved++)
		{
			end.birds[saved - 1] = Art("album cover for " + saved + " saved");
			end.birds[saved + 7] = Art("bird for " + saved + " saved");
			end.birds[saved + 15] = Art("bird's name for " + saved + " saved");
		}
		// The keys fall at 0, 1/3, 2/3 and 1: a rise over the first third, a hold, then a fall.
		end.fadeCurve = Curve(0, 1, 1, 0);
	}

	static void Slides()
	{
		GUITexture first = Picture("slide 1", new Vector3(0.5f, 0.5f, 0), fullScreen, Art("slide 1"));
		first.gameObject.AddComponent<SpriteFader>();
		// Slide 2 is a child of slide 1, one step in front, and each has its own fader.
		Picture("slide 2", new Vector3(0.5f, 0.5f, 1), fullScreen, Art("slide 2"), first.transform).gameObject.AddComponent<SpriteFader>();
	}
}
