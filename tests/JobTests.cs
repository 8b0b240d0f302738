/*
 * Drives the game from start to finish. Each test starts a fresh program on a throwaway
 * PlayerPrefs file, feeds it text commands through Game.Run (script clicks, frame counts, goto,
 * press and release, axis) and then checks the scene by object name, UI text, image fill and
 * component fields. Start must come before the menu helpers, which click New Game or Continue and
 * then run two frames. Reload restarts the level from the pause menu, so the assertions after it
 * only pass for what the game saves. The engine is reached through static members such as Engine,
 * Time and Game, and the prefs path goes through a process-wide environment variable, so parallel
 * runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/JOBS.md, through the example's scenes and typed commands.</summary>
public class JobTests
{
	/// <summary>
	/// Each line is name, type and value, separated by tabs. The 300 logs, leaves and stones cover
	/// the dearest purchase in the theory below (BuyHouse3: 200, 100, 100).
	/// </summary>
	const string Stock = "Played\tint\t1\nintroduction\tfloat\t1\nLogCount\tint\t300\nLeafCount\tint\t300\nStoneCount\tint\t300\n";

	/// <summary>Starts the program on its own PlayerPrefs file holding the given lines.</summary>
	static void Start(string prefs = "")
	{
		// A new Guid-named file on each start keeps one test's saved values away from the next.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		File.WriteAllText(file, prefs);
		// Environment variables are process-wide, which is one more reason the tests cannot share
		// a run.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		Game.Start();
	}

	/// <summary>
	/// Every command must get back an empty string, so any other reply fails the test at that
	/// command.
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Equal("", Game.Run(line));
	}

	static void NewGame()
	{
		Start();
		Run("click MenuScript.OnNewGame", "frames 2");
	}

	static void Continue(string prefs)
	{
		Start(prefs);
		Run("click MenuScript.OnContinue", "frames 2");
	}

	/// <summary>
	/// Tests reload after a change to check which state comes back from PlayerPrefs.
	/// </summary>
	static void Reload() => Run("click PauseMenuScript.RestartButtonDown", "frames 2");

	/// <summary>
	/// Both the press and the release get a frame of their own before the next command.
	/// </summary>
	static void Swing() => Run("press Attack", "frames 1", "release Attack", "frames 1");

	/// <summary>
	/// A name counts as shown when Game.Find returns an object for it.
	/// </summary>
	static bool Shown(string name) => Game.Find(name) != null;

	static string Text(string name) => Game.Find(name).GetComponent<Text>().text;

	/// <summary>
	/// Looks through Engine.Objects directly rather than through Game.Find. First throws if no
	/// object has the name.
	/// </summary>
	static Image Bar(string name) => Engine.Objects.First(o => o.name == name).GetComponent<Image>();

	static Vector3 At(string name) => Game.Find(name).transform.position;

	/// <summary>
	/// Returns the first object's component of type T. First throws if no object has one.
	/// </summary>
	static T Get<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);

	/// <summary>
	/// Compares the straight-line distance against the tolerance, 0.01 by default, and the failure
	/// message prints both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) => Assert.True(Vector3.Distance(expected, actual) < tolerance, expected + " != " + actual);

	[Fact]
	public void MainMenuStartsContinuesAndQuits()
	{
		Start("LogCount\tint\t8\n");
		// Prefs holding only LogCount, with no Played key, leave Continue hidden.
		Assert.False(Shown("Continue"));
		Run("click MenuScript.OnNewGame", "frames 2");
		Assert.Equal("Level1", Application.loadedLevelName);
		// The stored 8 logs do not show after New Game, so a new game starts the count at 0.
		Assert.Equal("0", Text("LogText"));
		Assert.True(PlayerPrefs.HasKey("Played"));
		// Starting again reads the same file, whose Played key now brings Continue back.
		Game.Start();
		Assert.True(Shown("Continue"));
		Run("click MenuScript.OnContinue", "frames 1");
		Assert.Equal("Level1", Application.loadedLevelName);
		Game.Start();
		int frame = Time.frameCount;
		Run("click MenuScript.OnQuitDown", "frames 5");
		// Five requested frames leave the frame count unchanged, so no frame runs after Quit.
		Assert.Equal(frame, Time.frameCount);
	}

	[Fact]
	public void IntroductionRunsOnceAndStartsTheFirstQuest()
	{
		NewGame();
		Assert.True(Shown("Howtoplay"));
		Run("click StartingIntroduction.SKipHowtoplay");
		Assert.True(Shown("BagIntroduction") && !Shown("Howtoplay"));
		Run("click StartingIntroduction.SkipBagIntroduction");
		Assert.True(Shown("MapIntroduction") && !Shown("BagIntroduction"));
		Run("click StartingIntroduction.SkipMapIntroduction");
		Assert.True(Shown("GameTarget") && !Shown("MapIntroduction"));
		// After 99 frames the quest message is still up, and one more frame clears it.
		Run("click StartingIntroduction.SKipGameTarget", "frames 99");
		Assert.False(Shown("GameTarget"));
		Assert.Equal("Find your Bag at Seashore", Text("MessageText"));
		Run("frames 1");
		Assert.Equal("", Text("MessageText"));
		Reload();
		// The skipped introduction stays skipped after a reload.
		Assert.False(Shown("Howtoplay"));
	}

	[Fact]
	public void BagQuestIsSavedAndRespawnsAtSpawn()
	{
		NewGame();
		Assert.True(Shown("ArrowDirection") && !Shown("BagButton"));
		Run("click Task1.Picked", "frames 1");
		Assert.True(Shown("BagButton"));
		Assert.False(Shown("Bag") || Shown("ArrowDirection"));
		Reload();
		// With the bag taken, the reload puts the player at Spawn and not where they stood.
		Near(At("Spawn"), At("Player"));
		Assert.True(Shown("BagButton") && !Shown("Bag"));
	}

	[Fact]
	public void KnifeQuestShowsTheKeyAndRespawnsAtSpawn2()
	{
		NewGame();
		Assert.False(Shown("Key") || Shown("KnifeButGrp"));
		Run("click Task2.Picked");
		Assert.True(Shown("KnifeButGrp") && Shown("Key") && !Shown("Knife"));
		Reload();
		Near(At("Spawn2"), At("Player"));
		Assert.True(Shown("KnifeButGrp") && Shown("Key") && !Shown("Knife"));
	}

	[Fact]
	public void BoxOpensOnlyWithTheKey()
	{
		NewGame();
		Run("click Task3.BoxOpen", "frames 1");
		Assert.Equal("Find Key", Text("MessageText"));
		// The knife quest shows the key, and picking it up takes it away again.
		Run("click Task2.Picked", "click Task3.Picked", "frames 1");
		Assert.False(Shown("Key"));
		Reload();
		Assert.False(Shown("Key"));
		Run("click Task3.BoxOpen");
		Assert.True(Game.Find("Box").GetComponent<Animation>().IsPlaying("Open"));
		Run("frames 1");
		// The box animation starts on the click, and the Completed level loads on the next frame.
		Assert.Equal("Completed", Application.loadedLevelName);
	}

	[Fact]
	public void GatheringCountsAndKeepsWhatIsPicked()
	{
		NewGame();
		Assert.False(Shown("PickButton"));
		Run("goto Log 2", "frames 1");
		Assert.True(Shown("PickButton"));
		Run("click RaycastCamera.OnPickButtonDown", "goto Stone 3", "frames 1", "click RaycastCamera.OnPickButtonDown", "goto Leaf 4", "frames 1", "click RaycastCamera.OnPickButtonDown", "goto Mushroom", "frames 1", "click RaycastCamera.OnPickButtonDown", "frames 1");
		Assert.False(Shown("Log") || Shown("Stone") || Shown("Leaf") || Shown("Mushroom"));
		Reload();
		// One log pickup adds 4 to the log count, while each stone, leaf and mushroom adds 1.
		Assert.Equal(new[] { "4", "1", "1", "1" }, new[] { "LogText", "StoneText", "LeafText", "MushroomText" }.Select(Text));
		Run("goto Tree 6", "frames 1");
		// Trees do not bring up the pick button.
		Assert.False(Shown("PickButton"));
	}

	[Fact]
	public void EachBuildPanelOpensAloneAndCloses()
	{
		NewGame();
		string[] panels = { "CampFire", "Axe", "Bow", "House", "Boat", "Arrows", "Fire" };
		foreach (string panel in panels)
		{
			Run("click Inventory." + panel);
			// After each click exactly one panel is shown, the one clicked, so opening a panel
			// hides whichever was open.
			Assert.Equal(new[] { panel + "Panel" }, panels.Select(p => p + "Panel").Where(Shown));
			Assert.True(Shown("PanelCloseButton"));
		}
		Run("click Inventory.PanelClose");
		Assert.DoesNotContain(panels.Select(p => p + "Panel").Append("PanelCloseButton"), Shown);
	}

	[Fact]
	public void PurchasesPlaceAndEquipWhatIsBought()
	{
		Continue(Stock);
		Run("click Inventory.BuyCampFire");
		Assert.True(Shown("ConstructionPanel") && Shown("UseCampFireButton") && !Shown("BuyCampFireButton"));
		// Stock from Stock covers everything bought here. At the theory's costs the logs fall by
		// 4+20+10+20+1+1 = 56, to 244.
		Run("click Inventory.UseCampFire", "click Inventory.BuyHouse1", "click Inventory.BuyAxe", "click Inventory.BuyBow", "click Inventory.BuyArrows", "click Inventory.BuyFire");
		Near(At("DropPoint"), At("CampFire"));
		Near(At("HouseDropPoint"), At("House"));
		Assert.True(Shown("Axe") && !Shown("KnifeHand") && Shown("Longbow") && Shown("WorldFire") && Shown("CharacterFire"));
		// The Arrow flag turns on once arrows are bought with a bow in hand.
		Assert.True(Get<LongbowShoot>().Arrow);
		Run("frames 100");
		Assert.False(Shown("ConstructionPanel"));
		Reload();
		Assert.True(Shown("Longbow"));
		// The log text after the reload matches the saved LogCount, so the count shown and the
		// count stored agree.
		Assert.Equal(PlayerPrefs.GetInt("LogCount").ToString(), Text("LogText"));
	}

	[Fact]
	public void FellingTakesATenthAKnifeSwingAndAFifthAnAxeSwing()
	{
		Continue(Stock);
		Run("goto Tree", "frames 1");
		Assert.True(Shown("TreeBarGrp"));
		Swing();
		// A knife swing takes 0.1 off the full bar, which leaves 0.9.
		Assert.Equal(0.9f, Bar("TreeBar").fillAmount, 3);
		Run("click Inventory.BuyAxe");
		for (int swing = 0; swing < 4; swing++)
			Swing();
		// Four axe swings at 0.2 each take the bar from 0.9 to 0.1, and the tree still stands.
		Assert.True(Shown("Tree"));
		// The fifth swing is released only after the player has gone 30 away. The two frames that
		// follow print nothing to the console, and the tree stays up until the player comes back.
		Run("press Attack", "frames 1", "release Attack", "goto Windmill 30");
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Run("frames 2");
		Console.SetOut(console);
		Assert.Equal("", log.ToString());
		Assert.True(Shown("Tree"));
		Run("goto Tree", "frames 1");
		Assert.False(Shown("Tree"));
		Near(At("DropPoint"), At("Log(Clone)"));
		// Once felled, the tree leaves a Log clone at DropPoint and its bar refills to 1.
		Assert.Equal(1f, Bar("TreeBar").fillAmount);
	}

	[Fact]
	public void MeleeEmptiesTheAnimalBarAndKills()
	{
		NewGame();
		Run("goto AttackAnimal 2", "frames 1");
		Assert.True(Shown("AnimalBarGrp"));
		for (int swing = 0; swing < 9; swing++)
			Swing();
		// Nine swings at 0.1 take the animal bar from 1 to 0.1, and the tenth triggers the kill.
		Assert.Equal(0.1f, Bar("AnimalBar").fillAmount, 3);
		Assert.False(Shown("KillTrig"));
		Swing();
		Assert.True(Shown("KillTrig"));
		Assert.True(Game.Find("AttackAnimal").GetComponent<IdleAnimal>().Die);
		Run("frames 50");
		Assert.False(Shown("KillTrig"));
		// After 50 frames the kill trigger is gone and the bar is full again for the next fight.
		Assert.Equal(1f, Bar("AnimalBar").fillAmount);
	}

	[Fact]
	public void BowShootsOneArrowThatKillsAndLeavesMeat()
	{
		Continue(Stock + "BuyedBow\tint\t1\n");
		Assert.True(Shown("Longbow"));
		Run("goto FleeAnimal 10", "press Fire1", "frames 5", "release Fire1", "frames 1");
		// Without arrows, holding Fire1 looses nothing.
		Assert.False(Shown("Arrow"));
		Run("click Inventory.BuyArrows", "press Fire1", "frames 1");
		AudioSource bow = Game.Find("Longbow").GetComponent<AudioSource>();
		Assert.Same(Get<LongbowShoot>().drawSound, bow.lastOneShot);
		// Fire1 is held for 50 frames in all before release, and the 20 frames after give the
		// arrow time to reach the animal.
		Run("frames 49", "release Fire1", "frames 20");
		Assert.False(Get<LongbowShoot>().Arrow);
		GameObject arrow = Game.Find("Arrow");
		Assert.False(arrow.GetComponent<ArrowStuck>().enabled);
		Assert.True(Shown("Skull"));
		Assert.True(Game.Find("FleeAnimal").GetComponent<Animation>().IsPlaying("death"));
		AudioSource cry = Game.Find("FleeAnimal").GetComponent<AudioSource>();
		// Clearing the last sound and running one frame shows that the dead animal makes no
		// further cry.
		cry.lastOneShot = null;
		Run("frames 1");
		Assert.Null(cry.lastOneShot);
		Run("frames 250");
		Assert.False(Shown("FleeAnimal"));
		Assert.True(Shown("Meat"));
		Run("frames 250");
		// The body turns to meat after 250 frames, and the spent arrow is gone 250 frames after
		// that.
		Assert.False(Shown("Arrow"));
	}

	[Fact]
	public void AnimalsFleeOrAttackWhileThePlayerIsInSight()
	{
		NewGame();
		Run("goto AttackAnimal 5", "frames 30");
		// Precision 1 rounds both values to one decimal, so after 30 frames any distance from 2.55
		// to 2.65 passes.
		Assert.Equal(2.6f, Vector3.Distance(At("Player"), At("AttackAnimal")), 1);
		Assert.True(Game.Find("AttackAnimal").GetComponent<Animation>().IsPlaying("attack1"));
		Assert.True(Bar("HealthBar").fillAmount < 1f && Bar("BloodEffect").enabled);
		Run("goto Tree", "frames 2");
		Assert.True(Game.Find("AttackAnimal").GetComponent<Animation>().IsPlaying("idle1"));
		Assert.False(Bar("BloodEffect").enabled);
		Run("goto FleeAnimal 3", "frames 150");
		// The fleeing animal ends about 15 from the player, at x near -72.
		Assert.Equal(15f, Vector3.Distance(At("Player"), At("FleeAnimal")), 1);
		Assert.Equal(-72f, At("FleeAnimal").x, 1);
		Run("goto Tree", "frames 1");
		Assert.Null(Game.Find("FleeAnimal").GetComponent<IdleAnimal>().Player);
	}

	[Fact]
	public void PacksAreCountedSavedAndUsed()
	{
		NewGame();
		Run("frames 10");
		// Ten frames are enough to drain some food.
		Assert.True(Bar("FoodBar").fillAmount < 1f);
		Run("click PlayerHealth.OnHealthButtonDown");
		Assert.Equal("No Health", Text("MessageText"));
		Run("click PlayerHealth.OnFoodButtonDown");
		Assert.Equal("No Food", Text("MessageText"));
		Run("click PlayerHealth.OnMushroomButtonDown");
		Assert.Equal("No Mushroom", Text("MessageText"));
		Run("goto Health", "frames 1", "goto Food", "frames 1", "goto Mushroom", "frames 1", "click RaycastCamera.OnPickButtonDown");
		Reload();
		Assert.Equal(new[] { "1", "1", "1" }, new[] { "HealthText", "FoodText", "MushroomText" }.Select(Text));
		Bar("HealthBar").fillAmount = 0.5f;
		Bar("FoodBar").fillAmount = 0.5f;
		Run("click PlayerHealth.OnHealthButtonDown", "click PlayerHealth.OnFoodButtonDown", "click PlayerHealth.OnMushroomButtonDown");
		// From 0.5 each bar ends at 0.95, and each of the three counts goes from 1 back to 0.
		Assert.Equal(0.95f, Bar("HealthBar").fillAmount, 3);
		Assert.Equal(0.95f, Bar("FoodBar").fillAmount, 3);
		Assert.Equal(new[] { "0", "0", "0" }, new[] { "HealthText", "FoodText", "MushroomText" }.Select(Text));
		Run("click PlayerHealth.increaseHealth");
		// increaseHealth raises health by a small step: 0.95 becomes 0.9501 when checked to four
		// decimals.
		Assert.Equal(0.9501f, Bar("HealthBar").fillAmount, 4);
		Bar("FoodBar").fillAmount = 0f;
		Run("frames 2");
		Assert.True(Shown("DieMenuPanel"));
		// An empty food bar brings up the death menu within two frames and stops time.
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimeAndTheMenuRestartsOrGoesHome()
	{
		NewGame();
		Run("click PauseMenuScript.PauseButtonDown");
		Assert.True(Shown("PauseMenuPanel") && !Shown("PauseButton") && !Shown("PlayerBarsgrp"));
		Assert.False(Bar("Jump").enabled);
		float time = Time.time;
		Run("frames 10");
		// While paused, Time.time does not move across ten frames.
		Assert.Equal(time, Time.time);
		Run("click PauseMenuScript.ResumeButtonDown");
		Assert.True(!Shown("PauseMenuPanel") && Shown("PauseButton") && Bar("Jump").enabled);
		Assert.Equal(1f, Time.timeScale);
		Run("click PauseMenuScript.PauseButtonDown", "click PauseMenuScript.RestartButtonDown", "frames 2");
		Assert.Equal("Level1", Application.loadedLevelName);
		// A restart from the paused state comes back without the pause menu.
		Assert.False(Shown("PauseMenuPanel"));
		Run("click PauseMenuScript.HomeButtonDown", "frames 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MapStopsTimeOnlyWhileTheFullMapIsOpen()
	{
		NewGame();
		Run("click MapButtonScript.OnButtonDown");
		Assert.True(Shown("BlackImage") && Shown("BackButton") && !Shown("MiniMapCam"));
		Run("click MapButtonScript.OnMapButtonDown");
		Assert.True(Shown("MaxMapCam") && Shown("CloseButton") && !Shown("BlackImage"));
		// Only the full map stops time; the black map screen before it leaves time at 1, as
		// checked when the map closes.
		Assert.Equal(0f, Time.timeScale);
		Run("click MapButtonScript.OnMapClosebuttonDown");
		Assert.True(Shown("BlackImage") && !Shown("MaxMapCam"));
		Assert.Equal(1f, Time.timeScale);
		Run("click MapButtonScript.BackButtonDown");
		Assert.True(Shown("MiniMapCam") && Shown("PauseButton") && !Shown("BlackImage") && !Shown("BackButton"));
	}

	[Fact]
	public void RunningNeedsTheBarAndStopsWhenItIsEmpty()
	{
		NewGame();
		Run("axis Vertical 1", "click PlayerRunning.onRunButtondown", "frames 1");
		// The first run click does not start a run, and after 500 frames the same click does.
		Assert.False(Shown("StopButton"));
		Run("frames 500");
		float z = At("Player").z;
		Run("click PlayerRunning.onRunButtondown", "frames 1");
		Assert.True(Shown("StopButton") && Bar("RunEffect").enabled);
		// Running moves the player 0.2 along z in one frame, twice the 0.1 walking step checked
		// below.
		Assert.Equal(0.2f, At("Player").z - z, 3);
		Run("frames 110");
		// The run ends on its own within 110 frames.
		Assert.True(Shown("RunButton") && !Shown("StopButton"));
		z = At("Player").z;
		Run("frames 1");
		Assert.Equal(0.1f, At("Player").z - z, 3);
		Run("click PlayerRunning.onRunButtondown", "frames 1", "click PlayerRunning.Stoprun");
		Assert.True(Shown("RunButton") && !Bar("RunEffect").enabled);
	}

	[Fact]
	public void WaterHidesTheHandsAndSwitchesFogSkyAndSwimming()
	{
		NewGame();
		Swimming swimming = Get<Swimming>();
		Run("goto WaterTrigger", "frames 2");
		Assert.False(Shown("PlayerHandsGrp") || Shown("PlayerAttackButtons") || Bar("Jump").enabled);
		Assert.True(Shown("WaterSound") && RenderSettings.fog);
		Assert.Same(swimming.SkyWater, RenderSettings.skybox);
		Run("goto WaterSurface", "frames 2");
		Assert.False(RenderSettings.fog);
		Assert.Same(swimming.SkyNormal, RenderSettings.skybox);
		Assert.True(Get<FirstPersonController>().Swimming);
		Run("goto Tree", "frames 2");
		Assert.True(Shown("PlayerHandsGrp") && Shown("PlayerAttackButtons") && Bar("Jump").enabled && !Shown("WaterSound"));
		Assert.False(Get<FirstPersonController>().Swimming);
		Run("goto Sea", "frames 1");
		Assert.True(RenderSettings.fog);
		// The sea turns fog on with density 0.1.
		Assert.Equal(0.1f, RenderSettings.fogDensity);
	}

	[Fact]
	public void SnowSoundAndSunFollowWhereAndWhenThePlayerIs()
	{
		NewGame();
		Assert.False(Shown("SnowParticleSys"));
		Run("goto SnowZone 2", "frames 1");
		Assert.True(Shown("SnowParticleSys"));
		Run("goto SoundZone 2", "frames 1");
		Assert.False(Shown("SnowParticleSys"));
		AudioSource sound = Game.Find("SoundZone").GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Run("goto Tree", "frames 1");
		Assert.False(sound.isPlaying);
		Sun sun = Get<Sun>();
		Quaternion before = sun.transform.rotation;
		sun.hour = 179.99f;
		Run("frames 50");
		// With the hour set just short of 180, the sun dims to 0.2 within 50 frames and turns.
		Assert.Equal(0.2f, sun.sun.intensity, 3);
		Assert.NotEqual(before.x, sun.transform.rotation.x);
		sun.hour = 359.99f;
		Run("frames 50");
		// With the hour set just short of 360, it comes back to full strength.
		Assert.Equal(1f, sun.sun.intensity);
	}

	[Fact]
	public void FollowersTrackThePlayerAndSpinTurns()
	{
		NewGame();
		Quaternion spin = Game.Find("Windmill").transform.rotation;
		Run("goto Tree", "frames 50");
		Vector3 player = At("Player");
		// The minimap camera, sky and map pointer follow the player's x and z at heights 60, 40
		// and 55.
		Near(new Vector3(player.x, 60, player.z), At("MiniMapCam"));
		Near(new Vector3(player.x, 40, player.z), At("Sky"));
		Near(new Vector3(player.x, 55, player.z), At("MapPointer"));
		Near(Game.Find("Player").transform.forward, Game.Find("MapPointer").transform.forward);
		Transform signpost = Game.Find("Signpost").transform;
		// The signpost faces the player.
		Near((player - signpost.position).normalized, signpost.forward);
		Quaternion turned = Game.Find("Windmill").transform.rotation;
		// The angle between two rotations is 2·acos(|dot|) in degrees: a dot of cos 5° gives 10°,
		// the windmill's turn over these frames. Math.Min keeps rounding above 1 away from Acos,
		// which would give NaN.
		Assert.Equal(10f, (float)(Math.Acos(Math.Min(1, Math.Abs(spin.x * turned.x + spin.y * turned.y + spin.z * turned.z + spin.w * turned.w))) * 360 / Math.PI), 1);
		Assert.True(Shown("Smoke"));
		Run("frames 450");
		// The smoke is gone by 500 frames after the start.
		Assert.False(Shown("Smoke"));
	}

	[Fact]
	public void PositionIsSavedAndRestored()
	{
		NewGame();
		Run("goto Tree 3", "frames 1");
		Vector3 position = At("Player");
		Reload();
		Near(position, At("Player"));
	}

	[Fact]
	public void HasSetsTheKeyFlag()
	{
		NewGame();
		Run("click PlayerInventory.has");
		Assert.True(Get<PlayerInventory>().hasKey);
	}
	[Theory]
	[InlineData("BuyCampFire", 4, 2, 2)]
	[InlineData("BuyHouse1", 20, 10, 10)]
	[InlineData("BuyHouse2", 60, 30, 30)]
	[InlineData("BuyHouse3", 200, 100, 100)]
	[InlineData("BuyBoat", 40, 40, 30)]
	[InlineData("BuyAxe", 10, 0, 10)]
	[InlineData("BuyBow", 20, 0, 20)]
	[InlineData("BuyArrows", 1, 0, 0)]
	[InlineData("BuyFire", 1, 0, 0)]
	public void APurchaseTakesItsCostOrNothingWhenShort(string purchase, int logs, int leaves, int stones)
	{
		int[] cost = { logs, leaves, stones };
		string[] counts = { "LogText", "LeafText", "StoneText" };
		// A shortOf of -1 means the full cost is in stock; 0, 1 and 2 make logs, leaves or stones
		// one short.
		for (int shortOf = -1; shortOf < 3; shortOf++)
		{
			// A resource that costs nothing cannot be one short, so BuyAxe (10, 0, 10) skips
			// leaves and runs three cases.
			if (shortOf >= 0 && cost[shortOf] == 0)
				continue;
			int[] stock = cost.Select((c, i) => i == shortOf ? c - 1 : c).ToArray();
			// Each count name is turned into its pref key: LogText becomes LogCount, with the
			// stock value after it.
			Continue("Played\tint\t1\nintroduction\tint\t1\n" + string.Concat(counts.Select((c, i) => c.Replace("Text", "Count") + "\tint\t" + stock[i] + "\n")));
			Run("click Inventory." + purchase);
			Assert.Equal(shortOf >= 0 ? "UnSufficiant tools" : "", Text("MessageText"));
			Assert.Equal(shortOf < 0, Shown("ConstructionPanel"));
			// Exact stock is spent down to 0, 0, 0, while a shortfall leaves every count as it
			// was.
			Assert.Equal(shortOf < 0 ? new[] { "0", "0", "0" } : stock.Select(n => n.ToString()), counts.Select(Text));
		}
	}
}
