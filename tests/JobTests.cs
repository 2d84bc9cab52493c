/*
 * Plays the game through the UnityEngine classes of this program, as a player would. Scripted
 * commands wait, click, press and hold keys, move the mouse, scroll, enter or leave triggers,
 * activate objects, press GUI buttons and show output. The tests then check the scene, PlayerPrefs
 * and the engine statics. Each Fact covers one player-facing job, from start-up, menus, options
 * and key bindings to saving, continuing and in-level mechanics. Engine state, Time, Screen and
 * the PlayerPrefs file are static and shared, so every test opens with NewPrefs, Fresh or Level.
 * Waits are in seconds, and the engine steps them in frames of 1/60 s.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test a job of the game, run from the example's start as a player runs it.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Prefs set before Restart are read at start-up: the saved DOF 0 and 1600 width stay, while
	/// BLOOM, never saved, comes back as 1. The master object must survive the menu load as the
	/// very same instance.
	/// </summary>
	[Fact]
	public void StartUpKeepsSavedSettingsAndLoadsTheMenu()
	{
		NewPrefs();
		PlayerPrefs.SetInt("DOF", 0);
		PlayerPrefs.SetInt("resX", 1600);
		PlayerPrefs.SetInt("resY", 900);
		Restart("wait 0.5");
		Assert.Equal("SL_preloader", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("DOF"));
		Assert.Equal(1, PlayerPrefs.GetInt("BLOOM"));
		Assert.Equal(1600, Screen.width);
		GameObject master = Find("master");
		Assert.Contains("menuMusic", Run("wait 0.6", "show"));
		Assert.Equal("SL_menu", Application.loadedLevelName);
		Assert.Same(master, Find("master"));
	}

	[Fact]
	public void MenuTabsAreARadioGroupAndSubpagesCloseWithTheirPage()
	{
		// Opening options and then graphics shows both the page and the subpage, so the later
		// checks test what each click closes.
		Fresh("wait 1.5", "click tab_options", "click opt_graphics");
		Assert.True(Find("page_options").active);
		Assert.True(Find("subpage_graphics").active);
		Run("click opt_controls");
		Assert.False(Find("subpage_graphics").active);
		Assert.True(Find("subpage_controls").active);
		Run("click tab_extras");
		Assert.False(Get<SL_menu3Dbutton>("tab_options").active);
		Assert.False(Find("page_options").active);
		Assert.True(Find("page_extras").active);
		Assert.False(Find("subpage_controls").active);
		// The deselected tab sits at x -0.1 with a label red of 0.4, and the selected tab is back
		// at x 0; precision 3 allows for float error.
		Assert.Equal(-0.1f, Find("tab_options").transform.localPosition.x, 3);
		Assert.Equal(0.4f, Get<Renderer>("tab_options/New Text").material.color.r, 3);
		Assert.Equal(0f, Find("tab_extras").transform.localPosition.x, 3);
	}

	[Fact]
	public void NewGameStartsAtOnceOrAsksBeforeOverwritingASave()
	{
		Fresh("wait 1.5", "click tab_newGame");
		// The save key holds only an empty string, yet NG_normal still stops at the overwrite
		// prompt instead of loading SL_intro.
		PlayerPrefs.SetString("normal_gameSaved", string.Empty);
		Run("click NG_normal");
		Assert.Equal("SL_menu", Application.loadedLevelName);
		Assert.True(Find("overwriteNotification").active);
		Run("click NG_cancelNewGame");
		Assert.False(Find("overwriteNotification").active);
		// Forcing the new game deletes the normal save and loads the intro. The hard run after
		// Restart records DFCT and is not flagged as a loaded game.
		Run("click NG_normal", "click NG_forceNewGame");
		Assert.False(PlayerPrefs.HasKey("normal_gameSaved"));
		Assert.Equal("SL_intro", Application.loadedLevelName);
		Restart("wait 1.5", "click tab_newGame", "click NG_hard");
		Assert.Equal("SL_intro", Application.loadedLevelName);
		Assert.Equal("hard", PlayerPrefs.GetString("DFCT"));
		Assert.False(SL_saveStateManager.instance.loadedGame);
	}

	[Fact]
	public void ContinueRestoresTheSavedGame()
	{
		Level("normal", "wait 1");
		Pages(2);
		Run("enter typewriter PLAYER", "key E", "gui Save Game");
		int energy = PlayerPrefs.GetInt("normal_energy");
		// Notes whichever of the three random goals exists at save time; after continuing, the
		// same one must be present.
		string goal = Find("randomGoalA") != null ? "randomGoalA" : Find("randomGoalB") != null ? "randomGoalB" : "randomGoalC";
		Run("key Pause", "gui GiveUp", "wait 0.5", "click tab_continue", "click NG_normal_c", "wait 9");
		Assert.Equal("slender_clone", Application.loadedLevelName);
		Assert.Equal(3, SL_Game.instance.goalsFound);
		Assert.True(Get<collectableGoal_terminal>("page3").picked);
		Assert.True(Find("page4").active);
		Assert.True(SL_fileBook.instance.bookAvailable);
		Assert.Contains(SL_Game.instance.itemsList, it => it.name == "beginKey");
		Assert.Equal("page03", Texture("page4"));
		// Energy after continuing may be up to 90 below the saved value, covering the load and the
		// nine-second wait, but never above it.
		Assert.InRange(SL_flashLight.instance.energy, energy - 90, energy);
		Assert.NotNull(Find(goal));
		// The restored state includes being inside a building, with footstepDirt pointing at the
		// wood clip.
		Assert.Equal("footstep_wood", SL_Player.instance.footstepDirt.name);
		Assert.True(SL_Player.instance.insideBuilding);
	}

	[Fact]
	public void OptionsPersistAndApplyInTheLevel()
	{
		// SSAO, shadows and textures each toggle once, and the assertions expect Off, hard shadows
		// and medium textures; bloom is untouched and stays On.
		Fresh("wait 1.5", "click tab_options", "click opt_graphics", "click O_ssao", "click O_shadows", "click O_textures", "click opt_controls", "click O_minverse");
		Assert.Equal("Yes", Text("O_minverse/indicator"));
		Run("click opt_graphics");
		Assert.Equal("Off", Text("O_ssao/indicator"));
		Assert.Equal("On", Text("O_bloom/indicator"));
		Assert.Equal("medium", Text("O_textures/indicator"));
		Run("click tab_newGame", "click NG_normal", "wait 9", "mouse 0 5");
		Assert.False(Get<SSAOEffect>("camera").enabled);
		Assert.True(Get<BloomAndLensFlares>("camera").enabled);
		// Medium textures map to masterTextureLimit 1. With the inverted mouse, mouse 0 5 turns
		// the camera down, the opposite of the walking test.
		Assert.Equal(1, QualitySettings.masterTextureLimit);
		Assert.Equal(LightShadows.Hard, Get<Light>("streetLight").shadows);
		Assert.True(Find("cameraHolder").transform.forward.y < -0.3f);
	}

	[Fact]
	public void KeyBindingWaitsForAKeyAndComesBackOnTheNextStart()
	{
		Fresh("wait 1.5", "click tab_options", "click opt_controls", "click CONTROL_use");
		Assert.True(Find("assignKeyNotification").active);
		// While the assign prompt is open, the next key becomes the binding of input 7, the use
		// control. Input 0 keeps its W default across the restart.
		Run("key G");
		Assert.Equal(KeyCode.G, SL_inputManager.instance.inputs[7].key);
		Assert.False(Find("assignKeyNotification").active);
		Assert.Equal("G", Text("CONTROL_use/indicator"));
		Restart("wait 0.1");
		Assert.Equal(KeyCode.G, SL_inputManager.instance.inputs[7].key);
		Assert.Equal(KeyCode.W, SL_inputManager.instance.inputs[0].key);
	}

	[Fact]
	public void ResolutionIsPickedAppliedAndStored()
	{
		Fresh("wait 1.5", "click tab_options", "click opt_graphics");
		Assert.False(Find("RES_apply").active);
		Run("click RES_>");
		Assert.True(Find("RES_apply").active);
		// One RES_> step selects 1366x768 and shows Apply. Applying sets Screen.width and stores
		// resY, so after Restart the same entry shows with Apply hidden.
		Assert.Equal("1366x768", Text("resolutionText"));
		Run("click RES_apply");
		Assert.False(Find("RES_apply").active);
		Assert.Equal(1366, Screen.width);
		Assert.Equal(768, PlayerPrefs.GetInt("resY"));
		Restart("wait 1.5", "click tab_options", "click opt_graphics");
		Assert.False(Find("RES_apply").active);
		Assert.Equal("1366x768", Text("resolutionText"));
		// Two RES_< steps from 1366x768 end at index 0, the 1280x720 entry. A choice that differs
		// from the applied one shows Apply again.
		Run("click RES_<", "click RES_<");
		Assert.True(Find("RES_apply").active);
		Assert.Equal(0, Get<SL_resolutionPanel>("resolutionPanel").currentResolutionID);
		Assert.Equal("1280x720", Text("resolutionText"));
	}

	[Fact]
	public void ExtrasToggleOnceUnlockedAndShapeTheLevel()
	{
		NewPrefs();
		// Unlocks three extras and the second photo only, so photo01 must be absent from the
		// extras page.
		foreach(string key in new[] { "EXTRAS_hud", "EXTRAS_blackwhite", "EXTRAS_lamp", "photo02" }) PlayerPrefs.SetInt(key, 1);
		Restart("wait 1.5", "click tab_extras", "click EXTRAS_hud", "click EXTRAS_lamp", "click photo02", "wait 1");
		Assert.Equal("HUD:", Text("EXTRAS_hud/New Text"));
		Assert.Equal("On", Text("EXTRAS_hud/indicator"));
		Assert.Equal("Off", Text("EXTRAS_blackwhite/indicator"));
		Assert.Null(Find("photo01"));
		// Clicking an unlocked photo brings it within 0.1 of photoZoom. Clicking another photo and
		// then this one again leaves it unzoomed.
		Assert.True(Vector3.Distance(Find("photo02").transform.position, Find("photoZoom").transform.position) < 0.1f);
		Run("click photo03", "click photo02", "wait 1");
		Assert.False(Get<SL_generic3DButton>("photo02").zoomPhoto);
		Run("click tab_newGame", "click NG_normal", "wait 9", "wait 2");
		// The HUD extra prints the timer as 0 minutes and some seconds, followed by [Playing]. The
		// unclicked black-and-white extra leaves Grayscale off, and the lamp extra makes the
		// flashlight a blinking point light.
		Assert.Matches("^0:[0-9]+ \\[Playing\\]", Text("timer"));
		Assert.False(Get<GrayscaleEffect>("camera").enabled);
		Assert.Equal(LightType.Point, Get<Light>("flashlight").type);
		Assert.True(Get<SL_lightBlinker>("flashlight").enabled);
	}

	[Fact]
	public void DonateOpensThePageAndQuitEndsTheGame()
	{
		// Application.OpenURL writes "open " and the address to the console, and the returned
		// output carries that text; click quit only raises Engine.quit.
		Assert.Contains("open https://www.paypal.com/", Fresh("wait 1.5", "click donate"));
		Run("click quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void IntroFadesAndLoadsTheLevelAfterEightSeconds()
	{
		// The level loads between 7.8 and 8.3 seconds after the intro begins, and the fade plane
		// is already below alpha 0.95 before that.
		Fresh("wait 1.5", "click tab_newGame", "click NG_easy", "wait 7.8");
		Assert.Equal("SL_intro", Application.loadedLevelName);
		Assert.True(Get<Renderer>("fadePlane").material.color.a < 0.95f);
		Run("wait 0.5");
		Assert.Equal("slender_clone", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartLocksTheCursorAndClearsTheOldRun()
	{
		NewPrefs();
		// A leftover scraps count from an older run must be cleared when the level starts, and the
		// saved volume of 0.5 must reach AudioListener.volume.
		PlayerPrefs.SetInt("normal_scraps", 5);
		PlayerPrefs.SetFloat("VOLUME", 0.5f);
		Enter("normal");
		int seconds = SL_Game.instance.actualSeconds;
		Run("wait 3");
		Assert.True(Screen.lockCursor);
		Assert.False(Screen.showCursor);
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.False(PlayerPrefs.HasKey("normal_scraps"));
		Assert.Equal("page00", Texture("page1"));
		// Three seconds of waiting add exactly 3 to actualSeconds.
		Assert.Equal(seconds + 3, SL_Game.instance.actualSeconds);
	}

	[Fact]
	public void WalkingFollowsTheFacingWithSpacedFootsteps()
	{
		// After the 18-unit mouse turn, one second of W moves the player about 3 units along x and
		// almost none along z, with one or two footstep sounds.
		Level("normal", "mouse 18 0");
		string shown = Run("hold W", "wait 1", "show");
		Run("release W", "mouse 0 5");
		Vector3 position = Find("PLAYER").transform.position;
		Assert.InRange(position.x, 2.8f, 3.3f);
		Assert.InRange(position.z, -0.1f, 0.1f);
		Assert.InRange(Regex.Matches(shown, "footstep_dirt").Count, 1, 2);
		// Without the inverted option, mouse 0 5 makes the camera look up.
		Assert.True(Find("cameraHolder").transform.forward.y > 0.3f);
	}

	[Fact]
	public void FlashlightTogglesDimsDrainsAndDarkensForTheBook()
	{
		Level("normal", "wait 1", "key F");
		SL_flashLight flash = SL_flashLight.instance;
		// F turns the light off, and while it is off a second of waiting drains no energy.
		Assert.False(flash.flashl.enabled);
		int energy = flash.energy;
		Run("wait 1");
		Assert.Equal(energy, flash.energy);
		Run("key F", "scroll -1", "wait 1");
		Assert.True(flash.flashl.enabled);
		Assert.Equal(0.25f, flash.flashl.intensity, 3);
		// Switched back on and scrolled down one step, the light has intensity 0.25, and one
		// second drains 3 to 6 energy. Picking a page then takes the intensity to 0.
		Assert.InRange(energy - flash.energy, 3, 6);
		Pages(1);
		Run("wait 0.5");
		Assert.Equal(0f, flash.flashl.intensity);
	}

	[Fact]
	public void PickingThePageCountsItAndRunsItsMilestone()
	{
		Level("normal");
		string shown = Pages(1) + Run("show");
		Assert.Contains("12 scraps left.", shown);
		Assert.Contains("page1_pick", shown);
		// Beyond counting the page, the milestone shows page2 with texture page01 and the key,
		// hides the hands, sets ambience to 0.75, agro to 4 and weather to 0.15.
		Assert.Equal(1, SL_Game.instance.goalsFound);
		Assert.False(Find("hands").active);
		Assert.True(Find("page2").active);
		Assert.True(Find("beginKey").active);
		Assert.Equal("page01", Texture("page2"));
		Assert.Equal(0.75f, Get<AudioSource>("ambience1").volume);
		Assert.Equal(4, SL_slender.instance.agro);
		Assert.Equal(0.15f, Get<lightning>("sun").weatherMultiplier, 3);
	}

	[Fact]
	public void BatteryAddsEnergyAndAnItemIsAddedWithItsKey()
	{
		Level("normal", "key F");
		int energy = SL_flashLight.instance.energy;
		string shown = Run("activate battery", "key E", "show");
		Assert.Contains("Batteries", shown);
		// A battery adds exactly 300 energy. Photo items are stored in PlayerPrefs at once, so
		// photo06 is listed in extras after Restart, while the untouched lamp extra reads Off.
		Assert.Equal(energy + 300, SL_flashLight.instance.energy);
		shown = Run("activate photoItem1", "key E", "show");
		Assert.Contains("Old photo 1", shown);
		Assert.Contains(SL_Game.instance.itemsList, it => it.name == "Old photo 1");
		Assert.Equal(1, PlayerPrefs.GetInt("photo01"));
		Run("activate photoItem2", "activate photoItem3", "activate photoItem4", "activate photoItem5", "activate photoItem6", "key E");
		Assert.Equal(1, PlayerPrefs.GetInt("photo06"));
		Restart("wait 1.5", "click tab_extras");
		Assert.NotNull(Find("photo06"));
		Assert.Equal("Off", Text("EXTRAS_lamp/indicator"));
	}

	[Fact]
	public void DoorOpensInItsTriggerAndClosesAfterLeaving()
	{
		string shown = Level("normal", "enter door/doorTrigger_A PLAYER", "key E", "show");
		SL_doorsState door = Get<SL_doorsState>("door");
		Assert.True(door.opened);
		Assert.Contains("door_open", shown);
		// While the door is open its B trigger is hidden; 2.5 s after the player leaves, the door
		// is closed and trigger B is back.
		Assert.False(Find("door/doorTrigger_B").active);
		Run("exit door/doorTrigger_A PLAYER", "wait 2.5");
		Assert.False(door.opened);
		Assert.True(Find("door/doorTrigger_B").active);
		Assert.Equal(1f, Get<Animation>("door")["door_open"].speed);
		Run("wait 1");
		// The animation reverses only a second later: its speed is still 1 at 2.5 s and -1 at 3.5
		// s.
		Assert.Equal(-1f, Get<Animation>("door")["door_open"].speed);
		// Leaving briefly, returning and pressing E again must leave the door open and playing
		// forwards three seconds later.
		Run("enter door/doorTrigger_A PLAYER", "key E", "exit door/doorTrigger_A PLAYER", "wait 1", "enter door/doorTrigger_A PLAYER", "key E", "wait 3");
		Assert.True(door.opened);
		Assert.Equal(1f, Get<Animation>("door")["door_open"].speed);
	}

	[Fact]
	public void BookOpensClosesAndTurnsThroughFoundPages()
	{
		// Q does not open the book before any page is found; after two pages it is open.
		Level("normal", "key Q");
		SL_fileBook book = SL_fileBook.instance;
		Assert.False(book.opened);
		Pages(2);
		Assert.True(book.opened);
		Run("key Q");
		Assert.False(book.opened);
		Assert.True(Find("hands").active);
		Run("key Q", "scroll -1", "scroll -1");
		Assert.True(book.opened);
		// With two pages found, two scrolls down reach page 0, and two scrolls up stop at page 1,
		// the last page found.
		Assert.Equal(0, SL_Game.instance.currentPage);
		Assert.Equal("page00", Texture("book"));
		Run("scroll 1", "scroll 1");
		Assert.Equal(1, SL_Game.instance.currentPage);
		Assert.True(Get<Light>("bookLight").enabled);
	}

	[Fact]
	public void PauseHoldsTheGameAndItsMenuResumesGivesUpOrQuits()
	{
		string shown = Level("normal", "key Pause", "wait 5", "show");
		// Pause sets timeScale to 0, so each frame adds 0 to engine time and the 5 s wait moves no
		// game time while the pause menu and its music show.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("PAUSE", shown);
		Assert.Contains("[GiveUp]", shown);
		Assert.Contains("menuMusic", shown);
		Run("gui Resume");
		Assert.False(SL_Game.instance.pause);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("menuMusic", Run("show"));
		// The (SYSTEM) button quits. GiveUp, pressed in a level entered afresh, returns to
		// SL_menu.
		Run("key Pause", "gui (SYSTEM)");
		Assert.True(Engine.quit);
		Enter("normal", "key Pause", "gui GiveUp");
		Assert.Equal("SL_menu", Application.loadedLevelName);
	}

	[Fact]
	public void TypewriterSavesTheGame()
	{
		string shown = Level("normal", "wait 1", "enter typewriter PLAYER", "key E", "show");
		Assert.Contains("You found typewriter...", shown);
		// Saving writes the save marker, the latest point, a scraps count of 0, the energy and the
		// random goal, and it must leave timeScale at 1.
		Assert.Contains("GAME SAVED", Run("gui Save Game", "wait 0.1", "show"));
		Assert.True(PlayerPrefs.HasKey("normal_gameSaved"));
		Assert.Equal("typewriter", PlayerPrefs.GetString("normal_latestPoint"));
		Assert.Equal(0, PlayerPrefs.GetInt("normal_scraps"));
		// The saved energy may be up to 10 above the current value, allowing for drain between
		// saving and reading it.
		Assert.InRange(PlayerPrefs.GetInt("normal_energy"), SL_flashLight.instance.energy, SL_flashLight.instance.energy + 10);
		Assert.True(PlayerPrefs.HasKey("normal_goalRandom"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void StalkerHauntsAtTheSnapshotComesToTheFaceAndKills()
	{
		Level("normal", "hold W", "wait 1", "release W");
		Pages(1);
		SL_slender slender = SL_slender.instance;
		// After the first page the stalker is shown at the origin, then hidden 3.5 s later.
		Assert.True(slender.pawn.renderer.enabled);
		Assert.Equal(Vector3.zero, Find("SLENDER").transform.position);
		Run("wait 3.5");
		Assert.False(slender.pawn.renderer.enabled);
		Run("key E", "key E", "key E", "key E", "key E", "key E", "key E", "key E", "key E", "key E", "wait 61");
		// Ten E presses and 61 seconds bring agro to 100 and the stalker to 1.5 units from the
		// player, to two decimals.
		Assert.Equal(100, slender.agro);
		Assert.True(slender.pawn.renderer.enabled);
		Assert.Equal(1.5f, Vector3.Distance(Find("SLENDER").transform.position, Find("PLAYER").transform.position), 2);
		Level("normal");
		Pages(1);
		slender = SL_slender.instance;
		// Touching the stalker's body kills the player. The flashlight goes off and stays off when
		// F is pressed, the field of view narrows to 20, and the menu loads within 8.5 s.
		Run("enter PLAYER slenderBodyCollider", "wait 1", "key F");
		Assert.False(SL_Game.instance.alive);
		Assert.False(SL_flashLight.instance.flashl.enabled);
		Assert.Equal(20f, Get<Camera>("camera").fieldOfView);
		Run("wait 3");
		Assert.True(slender.pawn.renderer.enabled);
		Assert.Equal(Vector3.zero, Find("SLENDER").transform.position);
		Run("wait 4.5");
		Assert.Equal("SL_menu", Application.loadedLevelName);
	}

	[Fact]
	public void FallingKillsFadesAndReturnsToTheMenu()
	{
		string shown = Level("normal", "enter deathTrigger PLAYER", "wait 1", "show");
		Assert.Contains("You fell to deatH", shown);
		// GUI.DrawTexture records "[", the texture name and its alpha, so this finds the black
		// overlay half faded one second after the fall.
		Assert.Contains("[black 0.5", shown);
		Assert.Contains("fall", shown);
		Assert.False(SL_Game.instance.alive);
		Run("wait 9.5");
		// The menu must follow within 10.5 s of the fall.
		Assert.Equal("SL_menu", Application.loadedLevelName);
	}

	[Fact]
	public void ExitAfterTheTwelfthPageRaisesTheDifficulty()
	{
		Level("normal");
		Pages(12);
		// Twelve pages show the exit. Entering it tilts the camera upward within 3 s, and 10.5 s
		// in, DFCT is hard and the intro loads.
		Assert.True(Find("exit").active);
		Run("enter exit PLAYER", "wait 3");
		Assert.True(Find("camera").transform.forward.y > 0.05f);
		Run("wait 7.5");
		Assert.Equal("hard", PlayerPrefs.GetString("DFCT"));
		Assert.Equal("SL_intro", Application.loadedLevelName);
	}

	[Fact]
	public void SurroundingsFlickerAndHardRemovesTheParanormal()
	{
		Level("hard", "key R");
		// Hard removes the paranormal object and keeps exactly one of the three random goals.
		Assert.Null(Find("paranormalObject"));
		Assert.Single(new[] { "randomGoalA", "randomGoalB", "randomGoalC" }, name => Find(name) != null);
		Assert.True(Get<ParticleSystem>("lamp").emitted > 0);
		Assert.Equal(0.5f, Get<LensFlare>("flare").brightness, 3);
		Assert.Equal(1.7f, Get<DistortionAndNoise>("camera").grainIntensityMax, 3);
	}

	[Fact]
	public void UltraVisionGatesGhostsAndBlocksTheFlashlight()
	{
		Level("normal", "enter PLAYER ghostBodyCollider");
		// The ghost does not kill the player until ultra vision is on with R; F still switches the
		// flashlight on alongside it.
		Assert.True(SL_Game.instance.alive);
		Run("key R", "key F");
		Assert.True(SL_ultraVision.instance.ultraLightOn);
		Assert.True(Get<Light>("ultraLight").enabled);
		Assert.True(SL_flashLight.instance.flashl.enabled);
		Run("enter PLAYER ghostBodyCollider");
		Assert.False(SL_Game.instance.alive);
	}

	[Fact]
	public void VolumeAndSaveCallsStoreLoadAndDelete()
	{
		Fresh("wait 1.5", "click tab_options", "click opt_audio", "click VOL_>");
		Assert.Equal("1", Text("VOL_>/indicator"));
		string shown = Run("click VOL_<", "click VOL_<", "show");
		// Each VOL_< lowers the volume by 0.1, from 1 to 0.9 to 0.8, and the level keeps 0.8.
		Assert.Equal("0.8", Text("VOL_>/indicator"));
		Assert.Contains("volume 0.8,", shown);
		Assert.Contains("volume 0.8,", Enter("normal", "show"));
		SL_saveStateManager save = SL_saveStateManager.instance;
		save.storeVariable("a", 5);
		save.storeVariable("b", 1.5f);
		save.storeVariable("c", "x");
		Assert.Equal(5, save.loadIntegerVariable("a"));
		Assert.Equal(1.5f, save.loadFloatVariable("b"));
		Assert.Equal("x", save.loadTextVariable("c"));
		// Missing variables read as -1 for ints and floats and as an empty string for text;
		// resetGame also clears unrelated keys such as DOF.
		Assert.Equal(-1, save.loadIntegerVariable("missing"));
		Assert.Equal(-1f, save.loadFloatVariable("missing"));
		Assert.Equal(string.Empty, save.loadTextVariable("missing"));
		save.deleteVariable("a");
		Assert.False(SL_saveStateManager.isVariableStored("a"));
		save.resetGame();
		Assert.False(PlayerPrefs.HasKey("DOF"));
	}

	[Fact]
	public void VisibleDebugLogsTheFramesWhenTheStalkerIsSeen()
	{
		Assert.DoesNotContain("Im visible", Level("normal", "wait 1"));
		string shown = Pages(1) + Run("wait 0.1");
		// Carriage returns are stripped so the newline check holds with either line ending.
		Assert.Contains("Im visible1\n", shown.Replace("\r", ""));
		Assert.Contains("Im visible2\n", shown.Replace("\r", ""));
	}
}
