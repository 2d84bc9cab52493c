/*
 * Checks the game's rules end to end. Each test builds its world through the Play helpers, which
 * point PlayerPrefs at a fresh file and restart the host. It then feeds in player commands (waits,
 * clicks, keys, trigger entries) and asserts on singletons, scene objects and saved prefs. The
 * tests share static state such as PlayerPrefs.path, the instance singletons and the console, so
 * the assembly runs them one at a time. Prefs written before Restart or Enter are the ones
 * start-up reads.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules that the jobs rest on, related cases grouped.
/// </summary>
public class RuleTests
{
	[Fact]
	public void SettingsKeepSavedValuesToggleAndCycle()
	{
		// The prefs are written after NewPrefs switches to an empty file and before Restart, so
		// start-up reads them. Setting all six photo keys is what should unlock EXTRAS_lamp.
		NewPrefs();
		PlayerPrefs.SetString("shadows", "none");
		foreach(string photo in new[] { "photo01", "photo02", "photo03", "photo04", "photo05", "photo06" }) PlayerPrefs.SetInt(photo, 1);
		Restart("wait 1.5");
		Assert.Equal("none", SL_master.instance.shadows);
		Assert.Equal(1, PlayerPrefs.GetInt("EXTRAS_lamp"));

		// Shadows start at none, so one click gives soft and two more wrap back to none: a cycle
		// of three settings.
		Run("click tab_options", "click opt_graphics", "click O_shadows");
		Assert.Equal("soft", SL_master.instance.shadows);
		Run("click O_shadows", "click O_shadows");
		Assert.Equal("none", SL_master.instance.shadows);
		// The textures setting starts from its default, not from the prefs set here: two clicks
		// reach low and a third reaches high.
		Run("click O_textures", "click O_textures");
		Assert.Equal("low", SL_master.instance.textures);
		Run("click O_textures");
		Assert.Equal("high", SL_master.instance.textures);

		// The first windowed click stores 0 and keeps full screen; the second turns full screen
		// off. Two DOF clicks bring DOF back to true, so each click toggles.
		Run("click O_windowed");
		Assert.Equal(0, PlayerPrefs.GetInt("WINDOWED"));
		Assert.True(Screen.fullScreen);
		Run("click O_windowed", "click O_dof", "click O_dof");
		Assert.False(Screen.fullScreen);
		Assert.True(SL_master.instance.DOF);
		// NOISE and COLORC are toggled on the master directly. The new game started next must
		// disable both camera effects, drop the extras GUI and, with shadows at none, leave the
		// street light unshadowed.
		SL_master.instance.changeVariable("NOISE");
		SL_master.instance.changeVariable("COLORC");
		Assert.Equal(0, PlayerPrefs.GetInt("NOISE"));
		Assert.False(SL_master.instance.COLORC);
		Run("click tab_newGame", "click NG_normal", "wait 9");
		Assert.False(Get<NoiseEffect>("camera").enabled);
		Assert.False(Get<ColorCorrectionEffect>("camera").enabled);
		Assert.Null(Find("extrasGUI"));
		Assert.Equal(LightShadows.None, Get<Light>("streetLight").shadows);
	}

	[Fact]
	public void FlashlightDrainsByBrightnessAndDimsByDifficulty()
	{
		// Energy is sampled one second into the level, and one more second on normal must cost
		// exactly 8 units.
		Level("normal", "wait 1");
		SL_flashLight flash = SL_flashLight.instance;
		int energy = flash.energy;
		Run("wait 1");
		Assert.Equal(8, energy - flash.energy);
		// At 60 energy the expected intensity on normal is 60 * 0.01 = 0.6. With 5 left, a second
		// of drain stops at 0 and the light goes dark.
		flash.energy = 60;
		Run("wait 0.5");
		Assert.Equal(flash.energy * 0.01f, flash.flashl.intensity, 3);
		flash.energy = 5;
		Run("wait 1");
		Assert.Equal(0, flash.energy);
		Assert.Equal(0f, flash.flashl.intensity);

		// On easy, 50 energy must already give intensity 1 instead of the 0.5 that normal's
		// scaling would give.
		Level("easy", "wait 1");
		SL_flashLight.instance.energy = 50;
		Run("wait 0.5");
		Assert.Equal(1f, SL_flashLight.instance.flashl.intensity, 3);
		// A battery picked at 4999 must land on exactly 5000.
		SL_flashLight.instance.energy = 4999;
		Run("key F", "activate battery", "key E", "wait 0.3");
		Assert.Equal(5000, SL_flashLight.instance.energy);
	}

	[Fact]
	public void HudShowsTheBatteryFrameAndAMinuteOfSixtySeconds()
	{
		NewPrefs();
		// The HUD extra is saved before Enter so the level starts with the battery icon and timer
		// this test reads.
		PlayerPrefs.SetInt("EXTRAS_hud", 2);
		Enter("normal", "key F");
		// Each energy maps to an expected frame. 4001 shows frame 00 but 4000 shows 01, so a
		// boundary value belongs to the lower frame; 500 is the first value of frame 04.
		int[] energies = { 4001, 4000, 3001, 1001, 501, 500 };
		string[] frames = { "battery00", "battery01", "battery01", "battery02", "battery03", "battery04" };
		for(int i = 0; i < energies.Length; i++)
		{
			SL_flashLight.instance.energy = energies[i];
			Run("wait 0.05");
			Assert.Equal(frames[i], Texture("batteryIcon"));
		}
		while(SL_Game.instance.actualSeconds != 59) Run("wait 0.2");
		Assert.StartsWith("0:59 ", Text("timer"));
		Run("wait 1");
		Assert.StartsWith("1:0 ", Text("timer"));
		Run("key Pause");
		Assert.EndsWith("[Paused] < >", Text("timer"));
	}

	[Fact]
	public void DoorsNeedTheirItemAndSayWhyTheyAreLocked()
	{
		// With no page picked, the gate refuses with a hint about the car and door_locked, while
		// the station door gives only "Locked...".
		string shown = Level("normal", "enter gate/doorTrigger_A PLAYER", "key E", "show");
		Assert.Contains("I should inspect the car before entering this place...", shown);
		Assert.Contains("door_locked", shown);
		Assert.False(Get<SL_doorsState>("gate").opened);
		shown = Run("exit gate/doorTrigger_A PLAYER", "enter stationDoor/doorTrigger_B PLAYER", "key E", "show");
		Assert.Contains("Locked...", shown);
		Assert.False(Get<SL_doorsState>("stationDoor").opened);
		Run("exit stationDoor/doorTrigger_B PLAYER");
		// One picked page is enough for the gate to open from its B side and run its gate_open
		// clip.
		Pages(1);
		Run("enter gate/doorTrigger_B PLAYER", "key E");
		Assert.True(Get<SL_doorsState>("gate").opened);
		Assert.Equal("gate_open", Get<Animation>("gate").clip.name);
	}

	[Fact]
	public void PageMilestonesSetTexturesKeysAndTheEnd()
	{
		// On hard, ten pages set the next page to texture page10 and the book to page09, hand over
		// the station key and raise aggression to 60.
		Level("hard");
		Pages(10);
		Assert.Equal("page10", Texture("page11"));
		Assert.Equal("page09", Texture("book"));
		Assert.Contains(SL_Game.instance.itemsList, it => it.name == "powerStationKey");
		Assert.True(Find("stationKey").active);
		Assert.True(Find("alarm").active);
		Assert.True(Find("powerStationFlare").active);
		Assert.Equal(60, SL_slender.instance.agro);
		// Two more pages open the exit, stop the haunting and swap the ambience for the end song.
		Run("key E", "key E");
		Assert.True(Find("exit").active);
		Assert.True(Find("exitKey").active);
		Assert.True(Find("endFlare2").active);
		Assert.False(SL_slender.instance.slenderActive);
		Assert.True(Get<AudioSource>("endSong").isPlaying);
		Assert.False(Get<AudioSource>("ambience1").isPlaying);
		// A further pick sets the book to page12 and writes 1 to both the HUD and black-and-white
		// extras.
		Run("key E");
		Assert.Equal("page12", Texture("book"));
		Assert.Equal(1, PlayerPrefs.GetInt("EXTRAS_hud"));
		Assert.Equal(1, PlayerPrefs.GetInt("EXTRAS_blackwhite"));
	}

	[Fact]
	public void PageEffectsDeactivatePlayAndFlash()
	{
		// The first three pages are rewired to the three goal effects in turn: deactivate an
		// object, play a sound, lightning.
		Level("normal");
		collectableGoal_terminal first = Get<collectableGoal_terminal>("page1");
		first._goalEffect = goalEffect.deactivateObject;
		first.effectObject = Find("lamp");
		// With weatherModeMinus set and weather at 0.5, the sun's multiplier must read 0.35 after
		// the pick.
		first.weatherModeMinus = true;
		Get<SL_weatherMaster>("game").weather = 0.5f;
		Pages(1);
		Assert.False(Find("lamp").active);
		Assert.Equal(0.35f, Get<lightning>("sun").weatherMultiplier, 3);
		collectableGoal_terminal second = Get<collectableGoal_terminal>("page2");
		second._goalEffect = goalEffect.playSound;
		second.effectSound = new AudioClip { name = "whisper" };
		Assert.Contains("whisper", Run("activate page2", "key E", "show"));
		collectableGoal_terminal third = Get<collectableGoal_terminal>("page3");
		third._goalEffect = goalEffect.lightning;
		Run("activate page3", "key E");
		// Lightning shows as sun intensity 5 plus a thunder clip, and goalsFound counts all three
		// picks.
		Assert.Equal(5f, Get<Light>("sun").intensity);
		Assert.NotNull(Get<AudioSource>("thunderA").clip);
		Assert.Equal(3, SL_Game.instance.goalsFound);
	}

	[Fact]
	public void LoadingASaveReplaysEveryMilestone()
	{
		// A save is faked in prefs: 12 scraps, 11 pages, 1234 energy and page 12 marked picked,
		// loaded through the continue menu.
		NewPrefs();
		PlayerPrefs.SetString("normal_gameSaved", string.Empty);
		PlayerPrefs.SetInt("normal_scraps", 12);
		PlayerPrefs.SetInt("normal_pages", 11);
		PlayerPrefs.SetInt("normal_energy", 1234);
		PlayerPrefs.SetString("normalpage12", "picked");
		Restart("wait 1.5", "click tab_continue", "click NG_normal_c", "wait 9");
		// Loading must replay every milestone so far: both keys, the open exit, haunting off, and
		// page13 shown with the page12 texture.
		Assert.True(SL_saveStateManager.instance.loadedGame);
		Assert.Equal(12, SL_Game.instance.goalsFound);
		Assert.Contains(SL_Game.instance.itemsList, it => it.name == "powerStationKey");
		Assert.Contains(SL_Game.instance.itemsList, it => it.name == "exitKey");
		Assert.True(Find("exit").active);
		Assert.False(SL_slender.instance.slenderActive);
		Assert.Equal("page12", Texture("page13"));
		Assert.True(Find("page13").active);
		Assert.True(Get<collectableGoal_terminal>("page12").picked);
		// The range allows up to 34 units below the saved 1234 energy.
		Assert.InRange(SL_flashLight.instance.energy, 1200, 1234);
		Run("wait 61");
		Assert.True(SL_Game.instance.lastPagePickedOnTime);
	}

	[Fact]
	public void TwelfthPageInTimeStopsTheTimerAndTheHaunts()
	{
		// Eleven pages, then the twelfth after 30 seconds, count as on time.
		Level("normal");
		Pages(11);
		Run("wait 30", "key E", "wait 40");
		Assert.True(SL_Game.instance.lastPagePickedOnTime);
		// Even with aggression then forced to 100, no haunt prints in six seconds.
		Assert.NotEqual(100, SL_slender.instance.agro);
		SL_slender.instance.agro = 100;
		Assert.DoesNotContain("Im visible", Run("wait 6"));
	}

	[Fact]
	public void LotteryHauntsOnlyBelowTheAggression()
	{
		Level("normal");
		Pages(1);
		Run("wait 4");
		// At aggression 0 no haunt appears in thirty seconds, and at 100 one appears within 5.5.
		// After the death trigger, none appears even at 100.
		SL_slender.instance.agro = 0;
		Assert.DoesNotContain("Im visible", Run("wait 30"));
		SL_slender.instance.agro = 100;
		Assert.Contains("Im visible", Run("wait 5.5"));
		SL_slender.instance.agro = 0;
		Run("wait 4", "enter deathTrigger PLAYER");
		SL_slender.instance.agro = 100;
		Assert.DoesNotContain("Im visible", Run("wait 6"));
	}

	[Fact]
	public void ExitStepsTheDifficultyUpToHard()
	{
		// Each pair is a starting difficulty and the DFCT expected after leaving by the exit with
		// twelve pages: easy steps to normal, hard stays hard.
		foreach(string[] step in new[] { new[] { "easy", "normal" }, new[] { "hard", "hard" } })
		{
			Level(step[0]);
			Pages(12);
			Run("enter exit PLAYER", "wait 10.5");
			Assert.Equal(step[1], PlayerPrefs.GetString("DFCT"));
		}
	}

	[Fact]
	public void NoiseGrowsNearAreasInUltraVisionAndFlaresFadeWithDistance()
	{
		// Grain starts at 0. After strafing in ultra vision, grain is (1.5 - 0.1 × distance) × 1.7
		// and distortion the same base × 0.05, so at distance 5 grain is 1.7.
		Level("normal", "wait 0.1");
		DistortionAndNoise noise = Get<DistortionAndNoise>("camera");
		Assert.Equal(0f, noise.grainIntensityMax);
		Run("key R", "hold D", "wait 1", "release D");
		float distance = Vector3.Distance(Find("noiseArea").transform.position, Find("PLAYER").transform.position);
		Assert.Equal((1.5f - distance * 0.1f) * 1.7f, noise.grainIntensityMax, 3);
		Assert.Equal((1.5f - distance * 0.1f) * 0.05f, noise.distortionAmplitudeScale, 3);
		// Walking forward reaches the flare at full brightness, and backing away fades it to 0 and
		// disables its light.
		Run("hold W", "wait 5", "release W");
		Assert.Equal(1f, Get<LensFlare>("flare").brightness, 3);
		Run("hold S", "wait 15", "release S");
		Assert.Equal(0f, Get<LensFlare>("flare").brightness);
		Assert.False(Get<Light>("flare").enabled);
	}

	[Fact]
	public void LampBurnsOutOnceOnAChanceOfEntering()
	{
		Level("normal");
		// Entry is retried up to 400 times because burn-out happens by chance on each entry;
		// intensity 10 marks that it happened.
		for(int i = 0; i < 400 && Get<Light>("lampLight").intensity != 10f; i++) Run("enter lamp PLAYER");
		Assert.Contains("lamp_burn", Run("show"));
		Assert.Equal(Color.white, Get<Light>("lampLight").color);
		Run("wait 0.5");
		Assert.Null(Find("lampLight"));
		// Entering again after burn-out must emit no more particles, so the lamp burns out only
		// once.
		int emitted = Get<ParticleSystem>("lamp").emitted;
		Run("enter lamp PLAYER", "wait 1");
		Assert.Equal(emitted, Get<ParticleSystem>("lamp").emitted);
	}

	[Fact]
	public void LightningFlashesOnRangeFreqPercentOfRolls()
	{
		// A 1500-second wait gives the lightning rolls enough time to succeed at least once, shown
		// by a thunder clip being set.
		Level("normal", "wait 1500");
		Assert.NotNull(Get<AudioSource>("thunderA").clip);
	}

	[Fact]
	public void MouseLookClampsAndTheSavedInvertComesBack()
	{
		// A large upward move is clamped so forward.y ends at 0.866, the sine of 60 degrees.
		Level("normal", "mouse 0 20");
		Assert.Equal(0.866f, Find("cameraHolder").transform.forward.y, 2);
		// Enter keeps the same prefs file, so the saved invert is read and the same upward move
		// now looks down past -0.3.
		PlayerPrefs.SetString("MINVERSE", "Yes");
		Enter("normal", "mouse 0 5");
		Assert.True(SL_inputManager.instance.invertMouse);
		Assert.True(Find("cameraHolder").transform.forward.y < -0.3f);
	}
}
