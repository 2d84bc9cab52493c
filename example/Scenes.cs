/*
 * Builds the game's four levels in code and registers each builder under its level name, so
 * loading a level runs its builder. Helpers make named objects under a parent at a local position,
 * blank textures, clips with a given length, objects that hold an AudioSource, and TextMesh
 * labels. The builders wire the game's components to each other through their public fields. The
 * menu builder keeps its two shared sounds in static fields that every button copies, so those
 * fields are set before the first button is made. Objects that must start hidden are built active
 * and switched off at the end of their builder.
 */
using UnityEngine;

/// <summary>
/// The game's four levels, built in code with the game's own scripts: only the objects that the
/// scripts look up or that a job needs, under the names that the code uses. Art is blank: named
/// textures and clips.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These names are the ones Application.LoadLevel receives; "slender_clone" is the playable
	/// level.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterLevel("SL_preloader", preloader);
		Engine.RegisterLevel("SL_menu", menu);
		Engine.RegisterLevel("SL_intro", intro);
		Engine.RegisterLevel("slender_clone", level);
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are relative to the parent; head relies
	/// on this to stack its parts.
	/// </summary>
	static GameObject obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if(parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static AudioClip clip(string name, float length = 1f)
	{
		return new AudioClip { name = name, length = length };
	}

	static Texture2D texture(string name)
	{
		return new Texture2D(1, 1) { name = name };
	}

	/// <summary>
	/// Names are the prefix plus a two-digit index: textures("page", 13) gives page00 to page12.
	/// </summary>
	static Texture2D[] textures(string prefix, int count)
	{
		Texture2D[] all = new Texture2D[count];
		for(int i = 0; i < count; i++) all[i] = texture(prefix + i.ToString("00"));
		return all;
	}

	/// <summary>
	/// An object with an AudioSource holding the named clip.
	/// </summary>
	static GameObject sound(string name, GameObject parent, string clipName, float length = 1f)
	{
		GameObject go = obj(name, parent);
		go.AddComponent<AudioSource>().clip = clip(clipName, length);
		return go;
	}

	static TextMesh text(string name, GameObject parent, string value)
	{
		GameObject go = obj(name, parent);
		go.AddComponent<Renderer>();
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = value;
		return mesh;
	}

	/// <summary>
	/// MADmusicPlayer plays through its object's AudioSource, the looping one added just before it.
	/// Set 0 is the 120-second menu clip.
	/// </summary>
	static void preloader()
	{
		GameObject master = obj("master", null);
		master.AddComponent<SL_master>();
		master.AddComponent<SL_saveStateManager>();
		master.AddComponent<AudioSource>().loop = true;
		master.AddComponent<MADmusicPlayer>().sets = new[] { clip("menuMusic", 120) };

		// The names and keys are paired by index, so both arrays keep the same length and order.
		// SL_ultraVision reads inputs[6], which is "ultraVision" on R here. The menu's CONTROL_
		// buttons use the same names.
		string[] names = { "forward", "back", "left", "right", "jump", "flashlight", "ultraVision", "use", "notebook" };
		KeyCode[] keys = { KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.Space, KeyCode.F, KeyCode.R, KeyCode.E, KeyCode.Q };
		inputPreset[] inputs = new inputPreset[names.Length];
		for(int i = 0; i < names.Length; i++) inputs[i] = new inputPreset { name = names[i], key = keys[i] };
		master.AddComponent<SL_inputManager>().inputs = inputs;

		obj("preloader", null).AddComponent<SL_preloader>();
	}

	/// <summary>
	/// Set by menu before it builds any button; button copies them into each one.
	/// </summary>
	static GameObject paperAudio, hoverAudio;

	/// <summary>
	/// The object is named after its key, so a button can be looked up by key, as RES_apply is
	/// below. Its "New Text" child shows the key.
	/// </summary>
	static SL_generic3DButton button(string key, GameObject parent)
	{
		GameObject go = obj(key, parent);
		text("New Text", go, key);
		SL_generic3DButton b = go.AddComponent<SL_generic3DButton>();
		b.key = key;
		b.paperAudio = paperAudio;
		b.hoverAudio = hoverAudio;
		return b;
	}

	/// <summary>
	/// A button that shows a PlayerPrefs value on its "indicator".
	/// </summary>
	static SL_generic3DButton option(string key, GameObject parent, string prefsKey, string type)
	{
		// The "indicator" label starts empty, for the button to fill with the PlayerPrefs value.
		SL_generic3DButton b = button(key, parent);
		text("indicator", b.gameObject, string.Empty);
		b.isOption = true;
		b.playerPrefsKey = prefsKey;
		b.playerPrefsKeyType = type;
		return b;
	}

	static void menu()
	{
		obj("mainMenu", null).AddComponent<SL_mainMenu>();
		paperAudio = sound("paperAudio", null, "paper");
		hoverAudio = sound("hoverAudio", null, "hover", 0.3f);

		// The tabs are stacked downward, tab i at y = -i, each with a collider for the mouse
		// messages and its own page.
		string[] tabNames = { "newGame", "continue", "options", "extras" };
		GameObject[] pages = new GameObject[tabNames.Length];
		SL_menu3Dbutton[] tabs = new SL_menu3Dbutton[tabNames.Length];
		for(int i = 0; i < tabNames.Length; i++)
		{
			pages[i] = obj("page_" + tabNames[i], null);
			GameObject tab = obj("tab_" + tabNames[i], null, 0, -i, 0);
			tab.AddComponent<BoxCollider>();
			text("New Text", tab, tabNames[i]);
			tabs[i] = tab.AddComponent<SL_menu3Dbutton>();
			tabs[i].pageObject = pages[i];
			tabs[i].paperAudio = paperAudio;
			tabs[i].hoverAudio = hoverAudio;
		}
		// FindAll runs the lambda at once, so it reads the current i; each tab gets the other
		// three tabs.
		for(int i = 0; i < tabs.Length; i++) tabs[i].otherButtons = System.Array.FindAll(tabs, t => t != tabs[i]);

		GameObject overwrite = obj("overwriteNotification", null);
		// The three difficulty buttons and the cancel button all know the overwrite notification.
		// The force button only sits inside it.
		foreach(string key in new[] { "NG_easy", "NG_normal", "NG_hard" }) button(key, pages[0]).overwriteNotification = overwrite;
		button("NG_forceNewGame", overwrite);
		button("NG_cancelNewGame", overwrite).overwriteNotification = overwrite;
		foreach(string key in new[] { "NG_easy_c", "NG_normal_c", "NG_hard_c" }) button(key, pages[1]);

		// The three subpages have no parent. Each of the three options buttons gets all three, in
		// the order graphics, controls, audio.
		GameObject graphics = obj("subpage_graphics", null), controls = obj("subpage_controls", null), audio = obj("subpage_audio", null);
		foreach(string key in new[] { "opt_graphics", "opt_controls", "opt_audio" })
		{
			SL_generic3DButton b = button(key, pages[2]);
			b.subPage1 = graphics;
			b.subPage2 = controls;
			b.subPage3 = audio;
		}
		option("O_ssao", graphics, "SSAO", "int");
		option("O_bloom", graphics, "BLOOM", "int");
		option("O_shafts", graphics, "SHAFTS", "int");
		option("O_dof", graphics, "DOF", "int");
		option("O_shadows", graphics, "shadows", "string");
		option("O_textures", graphics, "textures", "string");
		option("O_windowed", graphics, "WINDOWED", "int");
		GameObject panelObject = obj("resolutionPanel", graphics);
		SL_resolutionPanel panel = panelObject.AddComponent<SL_resolutionPanel>();
		panel.resolutionText = text("resolutionText", panelObject, string.Empty);
		// Four 16:9 sizes, from 1280x720 up to 1920x1080.
		panel.resolutions = new[] { new Vector2(1280, 720), new Vector2(1366, 768), new Vector2(1600, 900), new Vector2(1920, 1080) };
		foreach(string key in new[] { "RES_<", "RES_>", "RES_apply" }) button(key, graphics).resPanel = panel;
		// Runs before the hiding at the end of the builder; GameObject.Find returns active objects
		// only.
		panel.resolutionApplyButton = GameObject.Find("RES_apply");

		option("O_minverse", controls, "MINVERSE", "string");
		GameObject assign = obj("assignKeyNotification", null);
		// Same binding names, in the same order, as the preloader's inputs.
		foreach(string name in new[] { "forward", "back", "left", "right", "jump", "flashlight", "ultraVision", "use", "notebook" })
		{
			SL_generic3DButton b = button("CONTROL_" + name, controls);
			text("indicator", b.gameObject, string.Empty);
			b.isKeyOption = true;
			b.keyName = name;
			b.assignKeyNotification = assign;
		}
		text("volumeLabel", audio, "Volume");
		button("VOL_<", audio);
		// Only the right arrow carries the VOLUME option and its indicator; the left arrow is a
		// plain button.
		option("VOL_>", audio, "VOLUME", "float");

		// Built through option for the indicator and the prefs key, then switched from an option
		// to an extra that uses the same key.
		foreach(string key in new[] { "EXTRAS_hud", "EXTRAS_blackwhite", "EXTRAS_lamp" })
		{
			SL_generic3DButton b = option(key, pages[3], key, "int");
			b.isOption = false;
			b.isExtras = true;
			b.extrasKey = key;
		}
		// The zoom spot sits at z -1, in front of the page. The photos stand in a row at x 0 to 5,
		// y 1.
		Transform zoom = obj("photoZoom", pages[3], 0, 0, -1).transform;
		SL_generic3DButton[] photos = new SL_generic3DButton[6];
		for(int i = 0; i < photos.Length; i++)
		{
			photos[i] = button("photo0" + (i + 1), pages[3]);
			photos[i].transform.localPosition = new Vector3(i, 1, 0);
			photos[i].isPhoto = true;
			// The keys photo01 to photo06 match the setPrefsKey values that the level's photo
			// pickups write.
			photos[i].extrasKey = photos[i].key;
			photos[i].zoomedPhotoTransform = zoom;
		}
		// Each iteration has its own photo variable, so every photo gets the other five.
		foreach(SL_generic3DButton photo in photos) photo.otherPhotos = System.Array.FindAll(photos, p => p != photo);

		button("donate", null);
		button("quit", null);

		// Switching off recursively hides the children too. The tabs, donate and quit stay
		// visible.
		foreach(GameObject hidden in new[] { pages[0], pages[1], pages[2], pages[3], overwrite, graphics, controls, audio, assign })
			hidden.SetActiveRecursively(false);
	}

	static void intro()
	{
		GameObject plane = obj("fadePlane", null);
		SL_intro intro = obj("intro", null).AddComponent<SL_intro>();
		intro.fadePlane = plane.AddComponent<Renderer>();
		// The plane starts opaque black. The intro's colours run from transparent black to opaque
		// black.
		intro.fadePlane.material.color = Color.black;
		intro.inColor = new Color(0, 0, 0, 0);
		intro.outColor = Color.black;
	}

	/// <summary>
	/// The stalker's and the ghost's head, which the death camera turns to.
	/// </summary>
	static void head(GameObject body)
	{
		GameObject part = body;
		// Each part is a child of the last. Hipek sits 1.5 above the body, and each of the other
		// six adds 0.05, so the head is 1.5 + 6 × 0.05 = 1.8 above the body.
		foreach(string name in new[] { "hipek", "Armature", "ROOT", "tail1", "tail2", "neck", "head" }) part = obj(name, part, 0, name == "hipek" ? 1.5f : 0.05f, 0);
	}

	static void door(GameObject parent, string name, string itemRequired, bool firstDoors, float x, float z)
	{
		GameObject go = obj(name, parent, x, 0, z);
		Renderer look = go.AddComponent<Renderer>();
		AnimationClip open = new AnimationClip { name = name + "_open" };
		go.AddComponent<Animation>().AddClip(open, open.name);
		SL_doorsState state = go.AddComponent<SL_doorsState>();
		state.renderers = new[] { look };

		// One trigger on each side of the door, at local z -1 and +1. Each one points to the other
		// and shares the door's state, animated object and open clip.
		GameObject a = obj("doorTrigger_A", go, 0, 0, -1), b = obj("doorTrigger_B", go, 0, 0, 1);
		foreach(GameObject trigger in new[] { a, b })
		{
			SL_doorsTerminal terminal = trigger.AddComponent<SL_doorsTerminal>();
			terminal.doorsState = state;
			terminal.doorAnimation = go;
			terminal.openAnimation = open;
			terminal.secondTrigger = trigger == a ? b : a;
			terminal.openSound = clip("door_open", 1.5f);
			terminal.closeSound = clip("door_close", 1.5f);
			terminal.closedSound = clip("door_locked", 0.5f);
			terminal.itemRequiredName = itemRequired;
			terminal.areFirstDoors = firstDoors;
		}
	}

	static collectableGoal_terminal pickup(string name, GameObject parent, float x, float z)
	{
		GameObject go = obj(name, parent, x, 0, z);
		Renderer look = go.AddComponent<Renderer>();
		collectableGoal_terminal goal = go.AddComponent<collectableGoal_terminal>();
		// The only renderer is the one the pickup hides.
		goal.renderersToHide = new[] { look };
		goal.pickSound = clip(name + "_pick", 0.5f);
		return goal;
	}

	static void level()
	{
		GameObject master = obj("gameplayMaster", null);
		master.AddComponent<SL_gameplayMaster>();
		Material sharedPage = new Material { name = "sharedPage" }, bookPage = new Material { name = "bookPage" };

		// The player hangs under gameplayMaster with its controller, motor, input, horizontal look
		// and game script.
		GameObject player = obj("PLAYER", master);
		CharacterController controller = player.AddComponent<CharacterController>();
		characterMotor motor = player.AddComponent<characterMotor>();
		fpsInputController input = player.AddComponent<fpsInputController>();
		MouseLook turn = player.AddComponent<MouseLook>();
		SL_Player sl = player.AddComponent<SL_Player>();

		// The camera sits below the tilting holder, so the death and end cameras can turn it.
		GameObject holder = obj("cameraHolder", player, 0, 1.7f, 0);
		GameObject view = obj("camera", holder);
		view.AddComponent<Camera>();
		view.AddComponent<DepthOfField34>();
		view.AddComponent<BloomAndLensFlares>();
		view.AddComponent<NoiseEffect>();
		view.AddComponent<SunShafts>();
		view.AddComponent<SSAOEffect>();
		view.AddComponent<ColorCorrectionEffect>();
		view.AddComponent<GrayscaleEffect>();
		view.AddComponent<DistortionAndNoise>();
		// With turn off, this MouseLook tilts the holder with "Mouse Y", while the player's own
		// MouseLook turns the body with "Mouse X".
		MouseLook tilt = holder.AddComponent<MouseLook>();
		tilt.turn = false;
		Animation bob = holder.AddComponent<Animation>();
		bob.clip = new AnimationClip { name = "headBob" };
		// Play adds the headBob state, which was never added as a clip, and enables it.
		bob.Play();
		obj("slenderTargeter", holder);

		GameObject flashObject = obj("flashlight", holder, 0.3f, -0.2f, 0.3f);
		SL_flashLight flash = flashObject.AddComponent<SL_flashLight>();
		flash.flashl = flashObject.AddComponent<Light>();
		flash.flashl.intensity = 4f;
		flash.flashlightSound = clip("flashlight_click", 0.2f);
		flash.asLampColor = new Color(1f, 0.8f, 0.5f);
		flash.asLampRange = 12f;
		flashObject.AddComponent<LensFlare>();
		flashObject.AddComponent<SL_lightBlinker>();

		GameObject ultra = obj("ultraLight", holder);
		ultra.AddComponent<Light>().enabled = false;
		ultra.AddComponent<SL_ultraVision>();

		GameObject bookObject = obj("book", holder, 0, -0.3f, 0.4f);
		bookObject.AddComponent<Renderer>().material = bookPage;
		Animation bookAnimation = bookObject.AddComponent<Animation>();
		bookAnimation.clip = new AnimationClip { name = "close" };
		// The book starts with its "close" clip playing; its light starts off.
		bookAnimation.Play();
		SL_fileBook book = bookObject.AddComponent<SL_fileBook>();
		book.openSound = clip("book_open", 0.5f);
		book.closeSound = clip("book_close", 0.5f);
		book.bookSpotLight = obj("bookLight", bookObject).AddComponent<Light>();
		book.bookSpotLight.enabled = false;

		GameObject hands = obj("hands", holder);
		hands.AddComponent<Renderer>();
		GameObject itemsRoot = obj("itemsRoot", holder);
		// The three keys are built inactive under itemsRoot. The gate below asks for "beginKey".
		foreach(string key in new[] { "beginKey", "stationKey", "exitKey" }) obj(key, itemsRoot).SetActiveRecursively(false);

		sl.motor = motor;
		sl.controller = controller;
		sl.cameraAnimation = bob;
		sl.footstepDirt = clip("footstep_dirt", 0.3f);
		sl.catchSound = sound("catchSound", player, "catch", 3f);
		// Switching off these four parts stops movement and looking on death.
		sl.toDeactivateOnDeath = new Component[] { input, motor, turn, tilt };
		sl.endGameFlare = obj("endGameFlare", master, 0, 10, 100);
		sl.hands = hands;

		// The stalker starts at (50, 0, 50), the same spot as slenderSpot1. SL_slender.Start hides
		// the pawn.
		GameObject slenderObject = obj("SLENDER", master, 50, 0, 50);
		SL_slender slender = slenderObject.AddComponent<SL_slender>();
		slender.pawn = obj("pawn", slenderObject);
		slender.pawn.AddComponent<Renderer>();
		slender.pawn.AddComponent<isVisibleDebug>();
		obj("slenderLight", slenderObject).AddComponent<Light>().intensity = 0f;
		obj("slenderBodyCollider", slenderObject).AddComponent<Collider>();
		// Both the stalker and the ghost get the head chain, 1.8 above their object.
		head(slenderObject);

		GameObject ghost = obj("ghostBodyCollider", master, -20, 0, 20);
		ghost.AddComponent<Collider>();
		head(ghost);
		obj("slenderSpot1", master, 50, 0, 50).AddComponent<SL_homeSlenderSpot>();
		// The two spots that goHome chooses from at random.
		obj("slenderSpot2", master, -50, 0, 60).AddComponent<SL_homeSlenderSpot>();

		GameObject sun = obj("sun", master, 0, 100, 0);
		// Each frame, SL_weatherMaster copies its weather into this lightning's weatherMultiplier.
		lightning sky = sun.AddComponent<lightning>();
		sky.light = sun.AddComponent<Light>();
		sky.lightningSFX = new[] { clip("thunder1", 2f), clip("thunder2", 2.5f) };
		sky.audioSourceA = obj("thunderA", sun).AddComponent<AudioSource>();
		sky.audioSourceB = obj("thunderB", sun).AddComponent<AudioSource>();
		sky.eveningColor = new Color(0.8f, 0.5f, 0.3f);
		sky.nightColor = new Color(0.05f, 0.05f, 0.15f);
		sky.lightningColor = Color.white;

		// Before the game: the exit puts itself away in its Start, and a loaded game brings it back.
		GameObject exit = obj("exit", master, 0, 0, 100);
		exit.AddComponent<SL_exit>();

		GameObject gameObject = obj("game", master);
		SL_Game game = gameObject.AddComponent<SL_Game>();
		gameObject.AddComponent<SL_GUI>().blackTexture = texture("black");
		gameObject.AddComponent<SL_ingameGUI>();
		gameObject.AddComponent<IE_SoundPlayer>();
		gameObject.AddComponent<SL_weatherMaster>();
		game._mouseLooks = new[] { turn, tilt };
		game.ambiTracks = new AudioSource[6];
		for(int i = 0; i < game.ambiTracks.Length; i++)
		{
			// Six looping ambience tracks play from the start at volume 0, so show doesn't list
			// them until a volume is raised.
			game.ambiTracks[i] = sound("ambience" + (i + 1), gameObject, "ambience" + (i + 1), 60f).audio;
			game.ambiTracks[i].volume = 0f;
			game.ambiTracks[i].loop = true;
			game.ambiTracks[i].Play();
		}
		game.sharedPageMaterial = sharedPage;
		game.bookPageMaterial = bookPage;
		game.pagesTextures = textures("page", 13);
		game.magicGlassMaterial = new Material { name = "magicGlass" };
		game.itemsRoot = itemsRoot.transform;
		game.powerStationFlare = obj("powerStationFlare", master, 80, 5, 80);
		game.toActivateOnEndGame = new[] { obj("endFlare1", master, 0, 5, 90), obj("endFlare2", master, 10, 5, 90) };
		game.endGameSong = sound("endSong", gameObject, "endSong", 30f);
		game.alarmSound = sound("alarm", gameObject, "alarm", 5f);
		game.alarmSound.audio.loop = true;
		// The alarm plays and loops, then its object is hidden, so show leaves it out until the
		// object is active again.
		game.alarmSound.audio.Play();
		game.alarmSound.SetActiveRecursively(false);
		game.exitObject = exit;

		// The last page first: a loaded game's Start then leaves the next page to find active.
		collectableGoal_terminal[] pages = new collectableGoal_terminal[13];
		// Page i stands at x = 10 × i: page1 at (0, 0, 10), page13 at (120, 0, 10).
		for(int i = pages.Length - 1; i >= 0; i--)
		{
			pages[i] = pickup("page" + (i + 1), master, 10 * i, 10);
			pages[i].renderersToHide[0].material = sharedPage;
			pages[i].weatherModeMinus = false;
		}
		// Every page except the last one activates the next: page1 activates page2, and so on to
		// page13, which has no effect set.
		for(int i = 0; i < pages.Length - 1; i++)
		{
			pages[i]._goalEffect = goalEffect.activateObject;
			pages[i].effectObject = pages[i + 1].gameObject;
		}
		// The battery pickup stands at (5, 0, 5).
		pickup("battery", master, 5, 5).battery = true;
		for(int i = 1; i <= 6; i++)
		{
			// The photo pickups stand at x = -5, -10 … -30 and each sets its photo0N key to 1.
			collectableGoal_terminal photo = pickup("photoItem" + i, master, -5 * i, 5);
			photo.isItem = true;
			photo.itemName = "Old photo " + i;
			photo.setPrefsKey = "photo0" + i;
			photo.setKeyValue = 1;
		}

		GameObject random = obj("goalRandom", master);
		// The random goal picks among three empty children.
		random.AddComponent<SL_goalRandom>().goals = new[] { obj("randomGoalA", random), obj("randomGoalB", random), obj("randomGoalC", random) };

		// The plain door passes the text "null" as its item; the station door asks for
		// "powerStationKey".
		door(master, "door", "null", false, 0, 20);
		door(master, "gate", "beginKey", true, 0, 40);
		door(master, "stationDoor", "powerStationKey", false, 80, 70);

		GameObject typewriter = obj("typewriter", master, 20, 0, 60);
		SL_saveStateManagerTerminal save = typewriter.AddComponent<SL_saveStateManagerTerminal>();
		save.rnd = typewriter.AddComponent<Renderer>();
		save.footsteps = clip("footstep_wood", 0.3f);
		// The save point sits indoors and uses wooden footsteps.
		save.inBuilding = true;

		// The death trigger sits at y -10 with a two-second fall clip.
		obj("deathTrigger", master, 0, -10, 150).AddComponent<SL_deathTrigger>().dieFX = clip("fall", 2f);

		GameObject extras = obj("extrasGUI", master);
		SL_extrasGUI hud = extras.AddComponent<SL_extrasGUI>();
		hud.timer = text("timer", extras, string.Empty);
		// Battery icons battery00 to battery04, one texture per charge step.
		hud.batteryAtlas = textures("battery", 5);
		hud.batteryRenderer = obj("batteryIcon", extras).AddComponent<Renderer>();

		GameObject lamp = obj("lamp", master, -10, 3, 30);
		SL_dynamicLight dynamicLight = lamp.AddComponent<SL_dynamicLight>();
		dynamicLight.sparkles = lamp.AddComponent<ParticleSystem>();
		lamp.AddComponent<AudioSource>().clip = clip("sparks", 0.4f);
		dynamicLight._light = obj("lampLight", lamp).AddComponent<Light>();
		// The lamp can burn out, with a sparks source, a child light and a dim low-energy colour.
		dynamicLight.canBurn = true;
		dynamicLight.burnSound = clip("lamp_burn", 1f);
		dynamicLight.lowEnergyColor = new Color(0.2f, 0.2f, 0.1f);

		obj("noiseArea", master, 5, 0, 0).AddComponent<SL_noiseArea>();

		GameObject flare = obj("flare", master, 0, 0, 40);
		flare.AddComponent<LensFlare>();
		flare.AddComponent<Light>();
		// A flare with light and distance culling stands at z 40, in front of the gate.
		flare.AddComponent<flaresDistanceCulling>();

		GameObject streetLight = obj("streetLight", master, 10, 5, 20);
		streetLight.AddComponent<Light>();
		// The street light carries the quality setup.
		streetLight.AddComponent<SL_qualitySetup>();

		// One object that the paranormal effect may destroy.
		obj("paranormalObject", master).AddComponent<destroyOnParanormal>();
	}
}
