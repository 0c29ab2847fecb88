/*
 * Plays whole scenes through the test engine one frame at a time, with held keys and touches, then
 * checks positions, scores, statics such as room_main, PlayerPrefs and the drawn screen lines.
 * Every test starts with Start, which resets the shared statics and the random seed before loading
 * a scene, so no test depends on another's leftovers. Parallel runs are off for the assembly
 * because all tests share those statics and Engine's object list. Frames, Until, Play, WalkTo and
 * KnockOffFallen build on one another into scripted play.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes through the engine stand-in, frame by frame with keys and taps, as a
/// player does: one test for each thing the game does, then the rules those rest on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Looked up by name on each access, so after a restart it finds whatever Player the scene now
	/// holds; if none exists, reading transform throws.
	/// </summary>
	static Transform Player { get { return GameObject.Find("Player").transform; } }
	static GameObject[] Zombies { get { return GameObject.FindGameObjectsWithTag("Zombie"); } }
	/// <summary>
	/// Bricks are found by name prefix over every engine object, not by tag.
	/// </summary>
	static GameObject[] Bricks { get { return Engine.objects.Where(o => o.name.StartsWith("brithID")).ToArray(); } }

	/// <summary>A new run of the game: statics as a fresh start has them, a fixed seed.</summary>
	static void Start(int scene = 0, float best = 0, int width = 480, int height = 320)
	{
		// A fixed seed keeps random picks the same from run to run, which the spawn counts and
		// timings below rely on.
		UnityEngine.Random.seed = 7;
		Screen.width = width;
		Screen.height = height;
		// These statics outlive a scene load, so a test that left the player dead or holding a
		// brick would leak into the next one without these resets.
		ControllJava._pDead = false;
		ControllJava.StatusKirpich = 0;
		ControllJava.setHandView = 0;
		cZombies.refresh_level = 0;
		RaidBoss.RaidMode = 0;
		PlayerPrefs.SetFloat("myScores", best);
		Scenes.Register();
		Engine.Load(scene);
	}

	/// <summary>
	/// Keys stay held for every one of the count frames and are then released; with count 0 they
	/// are set and cleared with no frame run.
	/// </summary>
	static void Frames(int count, params KeyCode[] keys)
	{
		Engine.keys.UnionWith(keys);
		for (int i = 0; i < count; i++) Engine.Frame();
		Engine.keys.Clear();
	}

	static void Until(Func<bool> done, int most = 3000)
	{
		// The condition is checked before each frame, so one already true runs no frame; one never
		// met fails the test after the cap.
		for (int i = 0; i < most && !done(); i++) Engine.Frame();
		Assert.True(done());
	}

	/// <summary>Menu, New Game, the lockout, then the mode's key: play starts.</summary>
	static void Play(KeyCode mode)
	{
		Start();
		Frames(5);
		Frames(1, KeyCode.Space);
		// Seventy frames outlast the mode-select lockout; the next test shows a key pressed after
		// only 30 frames leaves room_main at 3.
		Frames(70);
		Frames(1, mode);
		Frames(1);
		Assert.Equal(1, MenuAnimate.room_main);
	}

	static void WalkTo(float x)
	{
		// Gives up after 200 frames. The 0.7 window is 1.4 wide, wider than the 1.2-unit step
		// measured in the arrows test, so a full-speed step can't jump over it.
		for (int i = 0; i < 200 && Math.Abs(Player.position.x - x) > 0.7f; i++)
			Frames(1, Player.position.x < x ? KeyCode.RightArrow : KeyCode.LeftArrow);
	}

	static void KnockOffFallen(GameObject zombie)
	{
		// Renaming to dead_zomb makes the game treat the zombie as knocked off, the same name a
		// thrown brick gives its target; the wait ends when the object tests false.
		zombie.transform.name = "dead_zomb";
		Until(() => !zombie, 200);
	}

	[Fact]
	public void MainMenuShowsTheBestScoreBlinksAndATapOpensModeSelect()
	{
		Start(best: 1234);
		Frames(5);
		// Single-character lines are the digits of the score table, so joined they give the
		// nine-digit padded best.
		Assert.Equal("000001234", string.Concat(Engine.screen.Where(l => l.Length == 1)));
		// The query is lazy: its 30 frames run when Assert.Equal enumerates it, and the blink
		// shows as exactly two distinct button sizes.
		var sizes = Enumerable.Range(0, 30).Select(i => { Frames(1); return Engine.screen.Last(); }).Distinct();
		Assert.Equal(new[] { "newGameTex2D 0x0", "newGameTex2D 160x60" }, sizes.OrderBy(s => s));
		// A tap at the centre of the 480x320 screen opens room 3, the mode select.
		Engine.Touch(240, 160, 1);
		Frames(1);
		Assert.Equal(3, MenuAnimate.room_main);
	}

	[Fact]
	public void ModeSelectWaitsTwoSecondsThenStartsTheChosenModeWithMusic()
	{
		Start();
		Frames(5);
		Frames(1, KeyCode.Space);
		Frames(30);
		Frames(1, KeyCode.B);
		Assert.Equal(3, MenuAnimate.room_main);
		// After 40 more frames the lockout is over, and a touch at (100,160) picks the mode that
		// sets RaidMode to 1.
		Frames(40);
		Engine.Touch(100, 160, 2);
		Frames(2);
		Assert.Equal(1, MenuAnimate.room_main);
		Assert.Equal(1, RaidBoss.RaidMode);
		Frames(1);
		Assert.True(GameObject.Find("music").audio.isPlaying);
	}

	[Fact]
	public void KillingALevelsZombiesAdvancesTheLevelAndRestylesTheMap()
	{
		Play(KeyCode.N);
		Frames(170);
		Assert.Empty(Zombies);
		// CreateMobs reaches 0 once the level's wave is out: five zombies, wearing more than one
		// skin.
		Until(() => cZombies.CreateMobs == 0);
		Assert.Equal(5, Zombies.Length);
		Assert.True(Zombies.Select(z => z.GetComponent<ZombieController>().mySkin.renderer.material.mainTexture.name).Distinct().Count() > 1);
		foreach (var zombie in Zombies) KnockOffFallen(zombie);
		Frames(2);
		// Knocking off all five moves to level 2, raises MobsEndLevel to 7 and switches the map's
		// style.
		Assert.Equal(2, scores.thisLevel);
		Assert.Equal(7, cZombies.MobsEndLevel);
		Assert.Equal(2, GameObject.Find("map").GetComponent<MapChanger>().map);
	}

	[Fact]
	public void ArrowsMoveThePlayerWithinTheFloorAndFootstepsCycle()
	{
		Play(KeyCode.N);
		var skin = GameObject.Find("AnimSkin");
		Frames(2, KeyCode.RightArrow);
		float x = Player.position.x;
		Frames(1, KeyCode.RightArrow);
		// From the third held frame the player moves 1.2 units per frame.
		Assert.Equal(x + 1.2f, Player.position.x, 3);
		Assert.Equal("run", skin.GetComponent<Animation>().playing);
		// Also lazy: three key-free frames cycle through three step clips in some order, after
		// which the animation is idle.
		var clips = Enumerable.Range(0, 3).Select(i => { Frames(1); return skin.audio.clip.name; });
		Assert.Equal(new[] { "Player_step1", "Player_step2", "Player_step3" }, clips.OrderBy(c => c));
		Assert.Equal("idle", skin.GetComponent<Animation>().playing);
		Frames(150, KeyCode.RightArrow);
		// 150 frames at 1.2 would go far past 86, so the player must be held at the floor's right
		// edge.
		Assert.InRange(Player.position.x, 85, 86.2f);
		ControllJava.StatusKirpich = 1;
		Frames(1, KeyCode.LeftArrow);
		Assert.Equal("run_k", skin.GetComponent<Animation>().playing);
	}

	[Fact]
	public void AStrikeKnocksDownAZombieNearThePlayer()
	{
		Play(KeyCode.N);
		// Waits for a zombie at the top, y 30, within 14 units of the player; the LeftAlt strike
		// then scores one kill worth 10.
		Until(() => Zombies.Any(z => z.transform.position.y == 30 && Math.Abs(z.transform.position.x - Player.position.x) < 14));
		Frames(1, KeyCode.LeftAlt);
		Until(() => scores._allKills == 1, 200);
		Assert.Equal(10, scores._allScores);
	}

	[Fact]
	public void APickedUpBrickRespawnsAndAThrownOneKnocksAClimbingZombieOff()
	{
		Play(KeyCode.N);
		// Walking to x -40 picks up the brick there; 81 frames later a second brick object exists.
		WalkTo(-40);
		Assert.Equal(1, ControllJava.StatusKirpich);
		Assert.True(GameObject.Find("brickHand").renderer.enabled);
		Assert.Single(Bricks);
		Frames(81);
		Assert.Equal(2, Bricks.Length);
		Until(() => Zombies.Any(z => z.transform.position.y > -45 && z.transform.position.y < -10));
		var target = Zombies.First(z => z.transform.position.y > -45 && z.transform.position.y < -10);
		ControllJava.StatusKirpich = 1;
		WalkTo(target.transform.position.x);
		// Space throws the brick, emptying the hand at once; the target is renamed dead_zomb
		// within 40 frames, and its fall counts as a kill.
		Frames(1, KeyCode.Space);
		Assert.Equal(0, ControllJava.StatusKirpich);
		Until(() => target.transform.name == "dead_zomb", 40);
		Until(() => scores._allKills == 1, 200);
	}

	[Fact]
	public void AZombieClimbsTheWallAndKillsThePlayerThenTheGameIsOver()
	{
		Play(KeyCode.N);
		Until(() => Zombies.Length > 0);
		var zombie = Zombies[0];
		Frames(1);
		// Zombies appear at x ±87, just beyond the edge near 86, and at y -50.
		Assert.Equal(87, Math.Abs(zombie.transform.position.x), 0);
		Assert.Equal(-50, zombie.transform.position.y, 0);
		Until(() => ControllJava._pDead);
		Assert.Equal(30, zombie.transform.position.y);
		Assert.InRange(Math.Abs(zombie.transform.position.x - Player.position.x), 0, 4);
		// Room 1 still holds 40 frames after the death; eight frames later the game-over room 2 is
		// up.
		Frames(40);
		Assert.Equal(1, MenuAnimate.room_main);
		Frames(8);
		Assert.Equal(2, MenuAnimate.room_main);
	}

	[Fact]
	public void GameOverStoresTheRecordRestartsAndGoesBackToTheMenu()
	{
		Play(KeyCode.N);
		Until(() => Zombies.Length == 2);
		foreach (var zombie in Zombies) KnockOffFallen(zombie);
		Until(() => MenuAnimate.room_main == 2);
		Frames(1);
		// The stored best of 0 is beaten, so 20 is saved and shown beside the two kills.
		Assert.Equal(20, PlayerPrefs.GetFloat("myScores"));
		Assert.Contains("Scores    20", Engine.screen);
		Assert.Contains("KILLS            2", Engine.screen);
		Frames(1, KeyCode.R);
		Frames(1);
		Assert.Equal(1, MenuAnimate.room_main);
		Assert.Equal(1, scores.thisLevel);
		Assert.Equal(0, scores._allScores);
		Assert.Equal(0, Player.position.x);
		Until(() => Zombies.Length == 1);
		// After R restarts, the second spawn comes 4.5 seconds after the first, to one decimal
		// place.
		float firstSpawn = Time.time;
		Until(() => Zombies.Length == 2);
		Assert.Equal(4.5f, Time.time - firstSpawn, 1);
		Until(() => MenuAnimate.room_main == 2);
		// M returns to the main menu, whose table now shows the saved 20.
		Frames(1, KeyCode.M);
		Frames(1);
		Assert.Equal(0, MenuAnimate.room_main);
		Assert.Equal("000000020", string.Concat(Engine.screen.Where(l => l.Length == 1)));
	}

	[Fact]
	public void TheBossLosesLifeOnlyToBrickKnockdownsDiesForPointsAndTheNextComes()
	{
		Play(KeyCode.B);
		// With CreateMobs at 0 the test waits for the boss: none within 150 frames, one within the
		// next 60.
		cZombies.CreateMobs = 0;
		Frames(150);
		Assert.DoesNotContain(Engine.objects, o => o.GetComponent<RaidBossController>());
		Until(() => Engine.objects.Any(o => o.GetComponent<RaidBossController>()), 60);
		var boss = Engine.objects.First(o => o.GetComponent<RaidBossController>()).GetComponent<RaidBossController>();
		Frames(1);
		Assert.Contains("hp_bar 80x4", Engine.screen);
		Until(() => boss.transform.position.y == 30 && Math.Abs(boss.transform.position.x - Player.position.x) < 14);
		// A strike knocks the boss below y -59 but leaves life at 100.
		Frames(1, KeyCode.LeftAlt);
		Until(() => boss.transform.position.y < -59, 200);
		Assert.Equal(100, boss.life);
		while (boss)
		{
			float life = boss.life;
			boss.transform.name = "dead_zomb";
			Frames(20);
			Assert.InRange(life - boss.life, 12, 17);
			// Each faked brick knockdown costs 12 to 17 life. The boss exists exactly while life
			// is above 0, so the loop ends on the killing knockdown, which scores 100.
			Assert.Equal(boss.life > 0, (bool)boss);
		}
		Assert.Equal(100, scores._allScores);
		Until(() => Engine.objects.Any(o => o.GetComponent<RaidBossController>()), 160);
	}

	[Fact]
	public void TheCameraFollowsAt480x320AndRecentresAt854x480()
	{
		Play(KeyCode.N);
		var camera = GameObject.FindWithTag("MainCamera").transform;
		WalkTo(10);
		// At 480x320 the camera tracks the player within 1.2, then stops between x 13 and 14.4.
		Assert.Equal(Player.position.x, camera.position.x, 1.2f);
		WalkTo(30);
		Assert.InRange(camera.position.x, 13, 14.4f);
		// At 854x480 the camera stays at x 0 wherever the player walks.
		Screen.width = 854;
		Screen.height = 480;
		Frames(1);
		Assert.Equal(0, camera.position.x);
		WalkTo(0);
		Assert.Equal(0, camera.position.x);
	}

	[Fact]
	public void TheLightEasesTowardThePlayer()
	{
		Start();
		var light = GameObject.Find("light_top").transform;
		Frames(1);
		// After one frame the light sits between its start and 30; after 100 it is within 0.05 of
		// 30.
		Assert.InRange(light.position.y, 30.5f, 59.5f);
		Frames(100);
		Assert.Equal(30, light.position.y, 1);
	}

	[Fact]
	public void TheMusicVolumeFollowsGameMusicVolume()
	{
		Start();
		gameMusic.Volume = 0.5f;
		Frames(2);
		Assert.Equal(0.5f, GameObject.Find("music").audio.volume);
	}

	[Fact]
	public void AtStartABannerIsAskedForAndNoneIsServed()
	{
		var output = new StringWriter();
		var console = Console.Out;
		// Output is restored in finally, so a throwing Start can't leave later tests writing into
		// this writer.
		Console.SetOut(output);
		try { Start(); Frames(1); }
		finally { Console.SetOut(console); }
		Assert.Contains("Ad banner asked for: publisher YOUR_ADMOB_PUBLISHER_ID", output.ToString());
		Assert.Contains("no banner served", output.ToString());
	}

	[Fact]
	public void ATapOnTheTestModeScreenLoadsTheGame()
	{
		Start(scene: 1);
		Frames(1);
		Assert.Equal(new[] { "test_modeScreen 480x320", "Button Rect" }, Engine.screen);
		// With Height at 2, a tap at (10,10) loads nothing, while one at (10,300) loads the game
		// two frames later.
		GameObject.Find("test mode").GetComponent<guipick>().Height = 2;
		Engine.Touch(10, 10, 1);
		Frames(2);
		Assert.Null(GameObject.Find("Player"));
		Engine.Touch(10, 300, 1);
		Frames(1);
		Frames(1);
		Assert.NotNull(GameObject.Find("Player"));
		Assert.Contains("newGameTex2D 0x0", Engine.screen);
	}

	[Fact]
	public void OnEndGameTurnsOffThePadsAndTheControllerAndTheMenuIntroReplays()
	{
		Start();
		Frames(80);
		var menu = GameObject.Find("menu").GetComponent<MenuAnimate>();
		// text_anim is private, so reflection reads it: 0 after 80 frames of intro, 300 once
		// menu_animateRefresh rewinds it.
		var introOffset = typeof(MenuAnimate).GetField("text_anim", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.Equal(0f, introOffset.GetValue(menu));
		menu.menu_animateRefresh();
		Assert.Equal(300f, introOffset.GetValue(menu));
		Frames(1, KeyCode.Space);
		Frames(70);
		Frames(1, KeyCode.N);
		Frames(1);
		// After OnEndGame, neither the touch at (45,45) nor ten frames of LeftArrow moves the
		// player, and the left pad records no taps.
		Player.gameObject.GetComponent<ControllJava>().OnEndGame();
		Engine.Touch(45, 45, 10);
		Frames(10, KeyCode.LeftArrow);
		Assert.Equal(0, Player.position.x);
		Assert.Equal(0, Player.gameObject.GetComponent<ControllJava>().KeyLeft_TouchPad.tapCount);
	}

	[Fact]
	public void ALevelAdvancesOnlyWhenItsKillsEqualMobsEndLevelAndNoBossIsUp()
	{
		Play(KeyCode.N);
		Frames(1);
		cZombies.CreateMobs = 0;
		// Six kills don't advance level 1, five with a boss up don't either; only five with no
		// boss do.
		scores._KillsLevel = 6;
		Frames(1);
		Assert.Equal(1, scores.thisLevel);
		scores._KillsLevel = 5;
		cZombies.BossIsUp = 1;
		Frames(1);
		Assert.Equal(1, scores.thisLevel);
		cZombies.BossIsUp = 0;
		Frames(1);
		Assert.Equal(2, scores.thisLevel);
	}

	[Fact]
	public void TheBestScoreIsStoredOnlyWhenHigherAndTheTablePadsToNine()
	{
		Start(best: 100);
		scores._allScores = 50;
		// MenuGameOver keeps the higher score: 50 leaves 100 stored, 150 replaces it.
		cZombies.MenuGameOver();
		Assert.Equal(100, PlayerPrefs.GetFloat("myScores"));
		scores._allScores = 150;
		cZombies.MenuGameOver();
		Assert.Equal(150, PlayerPrefs.GetFloat("myScores"));
		var menu = GameObject.Find("menu").GetComponent<MenuAnimate>();
		// A ten-digit score gives ten entries, so padding to nine never cuts digits.
		menu.createTableText(1234567890);
		Assert.Equal(10, menu.scoresArray.length);
	}

	[Fact]
	public void ABrickIsPickedUpOnlyWithAnEmptyHand()
	{
		Play(KeyCode.N);
		ControllJava.StatusKirpich = 1;
		// Passing the brick spot with a brick already in hand picks nothing up, so both bricks
		// remain.
		WalkTo(-40);
		Frames(2);
		Assert.Equal(2, Bricks.Length);
	}
}
