// The scenes that the game's scripts load, built as the host would build them from its scene files:
// the objects and fields that the scripts read, and nothing else. Art, fonts and sounds are blank
// placeholders named after their field; animal facts are placeholder lines.
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Scenes
{
	/// <summary>
	/// Twenty-five placeholder lines, Animal fact 1 to Animal fact 25. Level gives animal i the
	/// line facts[i], so a scene's name list must keep to 25 names or fewer.
	/// </summary>
	static readonly string[] facts = Enumerable.Range(1, 25).Select(i => "Animal fact " + i).ToArray();

	static readonly string[] jungle = { "Elephant", "Tiger", "Monkey", "Gorilla", "Parrot", "Snake", "Jaguar", "Toucan", "Sloth", "Frog", "Panther", "Orangutan", "Tapir", "Crocodile", "Chameleon", "Leopard", "Peacock", "Hippo" };

	static readonly string[] wild = { "Lion", "Zebra", "Giraffe", "Wolf", "Bear", "Fox", "Deer", "Rhino", "Cheetah", "Hyena", "Buffalo", "Moose", "Eagle", "Kangaroo", "Camel", "Ostrich", "Boar" };

	static readonly string[] preHistoric = { "Tyrannosaurus", "Triceratops", "Stegosaurus", "Brachiosaurus", "Velociraptor", "Pterodactyl", "Mammoth", "Ankylosaurus" };

	/// <summary>In build order.</summary>
	public static void Register ()
	{
		Runtime.AddScene("LevelSelection", LevelSelection);
		Runtime.AddScene("Loading", Loading);
		Runtime.AddScene("Settings", Settings);
		Runtime.AddScene("UnlockDinosaurs", UnlockDinosaurs);
		// The three level scenes share one builder. Each lambda hands Level that scene's own name
		// and animal list.
		Runtime.AddScene("Jungle", () => Level("Jungle", jungle));
		Runtime.AddScene("Wild", () => Level("Wild", wild));
		Runtime.AddScene("PreHistoric", () => Level("PreHistoric", preHistoric));
	}

	static void LevelSelection ()
	{
		Camera camera = MainCamera();
		GameObject controller = new GameObject("_Controller");
		controller.AddComponent<AudioSource>();
		LevelSelection_Manager menu = Fill(controller.AddComponent<LevelSelection_Manager>());
		menu.animalFacts = facts;
		menu.mainCamera = camera;
		menu.aboutPopUp = Hidden("About");
		menu.quitButton = new GameObject("Quit");
	}

	static void Loading ()
	{
		// Fill leaves Texture2D arrays alone, so the six bars, progressBarFull0 to
		// progressBarFull5, are made here.
		Loading_Manager loading = Fill(Add<Loading_Manager>("_Controller"));
		loading.progressBarFull = Enumerable.Range(0, 6).Select(i => Blank("progressBarFull" + i)).ToArray();
		loading.animalFacts = facts;
	}

	static void Settings ()
	{
		GameObject controller = new GameObject("_Controller");
		controller.AddComponent<AudioSource>();
		Fill(controller.AddComponent<Settings_Manager>()).percentageDisplayGUI = Add<GUIText>("percentageDisplayGUI");
	}

	static void UnlockDinosaurs ()
	{
		MainCamera();
		Fill(Add<UnlockLevel_Manager>("_Controller"));
	}

	/// <summary>Jungle, Wild and PreHistoric: the player, its zones, the HUD, the shop, the market and the animals.</summary>
	static void Level (string scene, string[] names)
	{
		MainCamera();
		// The player is a trigger of radius 3 at (0, -54, 0), level with every zone below, and
		// every zone centre is at least 44 away along x. A command such as move FPS Player -58 -54
		// 0 puts it on Part3's centre.
		GameObject player = Collider(new GameObject("FPS Player") { tag = "Player" }, 3, true, new Vector3(0, -54, 0));
		player.AddComponent<MyFPS>();
		player.AddComponent<FirstPersonControl>();
		player.AddComponent<ActivateObjectsOnCollider>();
		AnimalPartsTrigger parts = player.AddComponent<AnimalPartsTrigger>();
		parts.AnimalPart1 = Hidden("AnimalPart1");
		parts.AnimalPart2 = Hidden("AnimalPart2");
		parts.AnimalPart3 = Hidden("AnimalPart3");
		parts.AnimalPart4 = Hidden("AnimalPart4");
		// Part1 to Part4 sit at x -86, -72, -58 and -44, 14 apart. Zone uses one string as both
		// name and tag.
		for (int i = 1; i <= 4; i++)
			Zone("Part" + i, -100 + 14 * i);
		// Tree at x 44 gets an active child TreeTop, while TreeOn at x 58 gets a hidden child
		// TreeOnTop.
		new GameObject("TreeTop").transform.parent = Zone("Tree", 44).transform;
		Hidden("TreeOnTop").transform.parent = Zone("TreeOn", 58).transform;
		Collider(new GameObject("Market") { tag = "Market" }, 4, false, new Vector3(90, -50, 0));

		GameObject controller = new GameObject("_Controller");
		MainLevels_Manager level = controller.AddComponent<MainLevels_Manager>();
		level.currentLevelName = scene;
		level.currentFPS = player;
		level.shopMenu = Hidden("Shop");
		level.endMessage = Hidden("EndMessage");
		level.notEnough = new GameObject("NotEnough").KeepOut();
		GameObject objects = new GameObject("Objects");
		objects.AddComponent<ActivateObjects>();
		for (int i = 1; i <= 3; i++)
			Hidden("Object" + i).transform.parent = objects.transform;
		level.allObjectsPrefab = objects.KeepOut();
		// Fill must run before the loop below, because it creates the four touch-pad GUITextures
		// that the loop uses, each on its own object. Without them, pad would be null. The fields
		// set above are no longer null, so Fill keeps them.
		Fill(level);
		foreach (GUITexture pad in new[] { level.leftTouchPadControl1GUITexture, level.rightTouchPadControl1GUITexture, level.leftTouchPadControl2GUITexture, level.rightTouchPadControl2GUITexture })
		{
			pad.gameObject.AddComponent<Joystick>();
			pad.pixelInset = new Rect(0, 0, 200, 200);
		}
		// GUITexture.screenRect adds x times Screen.width, so at x 1 the right pads' rects start
		// at Screen.width, which is 1280 by default.
		level.rightTouchPadControl1GUITexture.transform.position = level.rightTouchPadControl2GUITexture.transform.position = new Vector3(1, 0, 0);
		controller.AddComponent<Position>().rightPad = level.rightPad;

		tk2dTextMesh died = Add<tk2dTextMesh>("animalDiedText");
		// Both fields refer to the same array, so a change made through one shows through the
		// other.
		level.animalArray = level.allAnimals = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Animals go six to a row, 32 apart from x -80, with rows 36 apart going down from y
			// 48. Tiger (i 1) sits at (-48, 48, 0), and Jungle's last animal (i 17) at (80, -24,
			// 0).
			Vector3 at = new Vector3(-80 + i % 6 * 32, 48 - i / 6 * 36, 0);
			GameObject group = new GameObject(names[i] + " Group");
			GameObject animal = level.animalArray[i] = Collider(new GameObject(names[i]) { tag = "Animal" }, 2, false, at);
			animal.transform.parent = group.transform;
			// LookRotation of +x gives (0, 0.707, 0, 0.707), a quarter turn about y, so each
			// animal's +z points along +x.
			animal.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
			animal.AddComponent<Rigidbody>();
			animal.AddComponent<AudioSource>();
			// The stub's Play returns false for a name missing from clips, so the tap, die and
			// idle names set below must stay in this list.
			animal.AddComponent<Animation>().clips = new[] { "walk", "idle", "die", "tap" };
			AnimalAttributes attributes = animal.AddComponent<AnimalAttributes>();
			attributes.description = facts[i];
			attributes.windowImage = Blank(names[i]);
			attributes.tapAnimation = "tap";
			HungerBar bar = animal.AddComponent<HungerBar>();
			bar.myStyle = new GUIStyle();
			bar.animalDiedText = died;
			bar.animationToPlay = "die";
			Waypoint route = animal.AddComponent<Waypoint>();
			route.animPlayOnStop = "idle";
			// Two trigger waypoints of radius 1 lie 8 either side of the animal along x, under its
			// group. For Tiger at (-48, 48, 0) they are (-40, 48, 0) and (-56, 48, 0), both named
			// Tiger Waypoint.
			route.waypoints = new[] { new Vector3(8, 0, 0), new Vector3(-8, 0, 0) }.Select(d => WaypointAt(group, at + d)).ToArray();
		}

		// Only Wild gets the ground and thunderbolt set, near x 150, and only PreHistoric gets the
		// Underwater object.
		if (scene == "Wild")
		{
			Collider(new GameObject("Ground"), 10, false, new Vector3(150, -10, 0));
			GameObject bolt = new GameObject("Thunderbolt");
			bolt.transform.position = new Vector3(150, 40, 0);
			bolt.AddComponent<LineRenderer>();
			bolt.AddComponent<ParticleEmitter>();
			Thunderbolt thunderbolt = bolt.AddComponent<Thunderbolt>();
			GameObject spark = new GameObject("Spark");
			spark.AddComponent<LineRenderer>();
			spark.AddComponent<ParticleEmitter>();
			spark.AddComponent<SubLightning>();
			thunderbolt.spark = spark.KeepOut().transform;
			thunderbolt.lightningLight = new GameObject("LightningLight").AddComponent<Light>().gameObject.KeepOut().transform;
			GameObject sound = new GameObject("ThunderSound");
			sound.AddComponent<AudioSource>();
			sound.AddComponent<ThunderDelay>();
			thunderbolt.thunderSound = sound.KeepOut().transform;
			thunderbolt.SetStats(new Color(0.8f, 0.8f, 1, 1), 4, 5, 120, true, 0.5f, 0.5f, true, true);
		}
		if (scene == "PreHistoric")
			Add<underwater>("Underwater").skybox = new Material { name = "skybox" };
	}

	static Camera MainCamera ()
	{
		Camera camera = Add<Camera>("Main Camera");
		// Host's show prints collider taps only when Camera.main gives a camera, and Unity finds
		// that camera by this tag.
		camera.tag = "MainCamera";
		// Under Unity's orthographic rule the view is 120 world units tall, y -60 to 60 here. That
		// holds the player's row at -54 and the top animal row at 48.
		camera.orthographicSize = 60;
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	static T Add<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// The object is inactive from creation. Host's send and move look up objects with
	/// GameObject.Find, so they cannot reach it until something activates it.
	/// </summary>
	static GameObject Hidden (string name)
	{
		GameObject o = new GameObject(name);
		o.active = false;
		return o;
	}

	static GameObject Collider (GameObject o, float radius, bool trigger, Vector3 position)
	{
		Collider collider = o.AddComponent<Collider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		o.transform.position = position;
		return o;
	}

	static GameObject Zone (string tag, float x) => Collider(new GameObject(tag) { tag = tag }, 3, true, new Vector3(x, -54, 0));

	static Transform WaypointAt (GameObject group, Vector3 position)
	{
		Transform point = Collider(new GameObject(group.name.Replace(" Group", " Waypoint")), 1, true, position).transform;
		point.parent = group.transform;
		return point;
	}

	static Texture2D Blank (string name) => new Texture2D(64, 64) { name = name };

	/// <summary>Gives the script's empty textures, GUI textures, texts and font lists blank placeholders named after the field.</summary>
	static T Fill<T> (T script) where T : MonoBehaviour
	{
		// GetFields lists public fields, inherited ones included. Only fields that are still null
		// are filled, so values set before Fill survive and values set after it replace the
		// placeholders.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
		{
			// Types must match exactly, so a field declared as Texture, or as an array of
			// textures, stays null.
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(script, Blank(field.Name));
			else if (field.FieldType == typeof(GUITexture))
			{
				GUITexture picture = Add<GUITexture>(field.Name);
				picture.texture = Blank(field.Name);
				field.SetValue(script, picture);
			}
			else if (field.FieldType == typeof(tk2dTextMesh))
				field.SetValue(script, Add<tk2dTextMesh>(field.Name));
			else if (field.FieldType == typeof(Font[]))
			{
				// A field named Fonts or starting with title gets twelve fonts; any other gets
				// nine. For example, titleFonts gets titleFonts0 to titleFonts11.
				int count = field.Name == "Fonts" || field.Name.StartsWith("title") ? 12 : 9;
				field.SetValue(script, Enumerable.Range(0, count).Select(i => new Font { name = field.Name + i }).ToArray());
			}
		}
		return script;
	}
}
