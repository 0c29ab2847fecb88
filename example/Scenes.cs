/*
 * The scenes that the editor would hold, built with the game's own classes and wired the way the
 * code expects. Art and sound are blank placeholders named after their fields.
 */
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Scene 0 is the game and scene 1 the test mode; Engine.Load calls the builder for the number
	/// it is given, so this must run before the first Load.
	/// </summary>
	public static void Register()
	{
		Engine.scenes[0] = Game;
		Engine.scenes[1] = TestMode;
	}

	/// <summary>
	/// Each GameObject joins Engine.objects as it is built; the parent is set before the position
	/// so that x, y, z are taken relative to the parent.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Placeholder art: an empty asset of type T that carries only its name.
	/// </summary>
	static T Art<T>(string name) where T : Object, new() { return new T { name = name }; }

	static Joystick Pad(string name, float x, float y, float width, float height)
	{
		var pad = Obj(name, 0, 0, 0);
		pad.AddComponent<GUITexture>();
		var joystick = pad.AddComponent<Joystick>();
		// Pixels, y up from the bottom-left; Rect.Contains includes the left and bottom edges and
		// leaves out the right and top.
		joystick.touchZone = new Rect(x, y, width, height);
		return joystick;
	}

	static GameObject Model(string name, float x, float y, float z, GameObject parent = null, string material = null)
	{
		var go = Obj(name, x, y, z, parent);
		// The material is named after the object unless a name is given, as with the bricks, which
		// all share the name brick.
		go.AddComponent<Renderer>().material = new Material { name = material ?? name };
		return go;
	}

	static T Monster<T>(string name) where T : MonoBehaviour
	{
		var zombie = Obj(name, 0, 0, 0);
		// The Zombie tag is what throw_brick searches for, but it then knocks off only objects
		// named Zombie, so the boss, built here under the name RaidBoss, is never hit by a brick.
		zombie.tag = "Zombie";
		zombie.AddComponent<AudioSource>();
		zombie.AddComponent<Collider>();
		var model = Obj("model", 0, 0, 0, zombie);
		model.AddComponent<Animation>();
		model.AddComponent<animate_zombie>();
		var controller = zombie.AddComponent<T>();
		// The fields are set by name through dynamic, so T must declare all five of them; one that
		// is missing fails only at run time, when the scene is built.
		var c = (dynamic)controller;
		c.SoundCreate = Art<AudioClip>("SoundCreate");
		c.Udar_po_lecu = Art<AudioClip>("Udar_po_lecu");
		c.DeadSound = Art<AudioClip>("DeadSound");
		c.Model_Zomb = model;
		c.mySkin = Model("skin", 0, 0, 0, zombie, "zombie skin");
		// The monster becomes a template: Prefab takes it and its children out of Engine.objects,
		// so it gets no Awake, Start or Update and tag searches miss it; only copies made from it
		// act.
		Engine.Prefab(zombie);
		return controller;
	}

	static void Game()
	{
		// Screen size is read when the scene is built, so a size given on Program's command line,
		// set before Load, moves the pads.
		int w = Screen.width, h = Screen.height;
		var camera = Obj("Main Camera", 0, 20, -100);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraMover>();

		var left = Pad("left pad", 0, 0, 90, 90);
		var right = Pad("right pad", 90, 0, 90, 90);
		// Anchored to the right edge: at the default 480x320 the throw pad covers x 300 to 390 and
		// the attack pad x 390 to 480, both along the bottom 90 pixels.
		var space = Pad("throw pad", w - 180, 0, 90, 90);
		var attack = Pad("attack pad", w - 90, 0, 90, 90);

		var thrown = Model("BrickObject", 0, 0, 0, null, "brick");
		thrown.AddComponent<throw_brick>();
		Engine.Prefab(thrown);

		var player = Obj("Player", 0, 30, -7);
		player.tag = "Player";
		var control = player.AddComponent<ControllJava>();
		var skin = Obj("AnimSkin", 0, 0, 0, player);
		skin.AddComponent<Animation>();
		skin.AddComponent<AudioSource>();
		var animate = skin.AddComponent<Player_Animate>();
		animate.Player_step1 = Art<AudioClip>("Player_step1");
		animate.Player_step2 = Art<AudioClip>("Player_step2");
		animate.Player_step3 = Art<AudioClip>("Player_step3");
		animate.pain2 = Art<AudioClip>("pain2");
		animate.Player = control;
		control.AnimSkin = skin;
		control.brickHand = Model("brickHand", 1, 2, 0, player, "brick");
		// The brick in the player's hand starts hidden.
		control.brickHand.renderer.enabled = false;
		control._spawnPoint = Obj("_spawnPoint", 0, 2, 2, player);
		Obj("take_brick", 0, 0, 0, player);
		control.BrickObject = thrown.transform;
		control.KeyLeft_TouchPad = left;
		control.KeyRight_TouchPad = right;
		control.KeySpace_TouchPad = space;
		control.KeyAttack_TouchPad = attack;

		var music = Obj("music", 0, 0, 0);
		music.AddComponent<AudioSource>().clip = Art<AudioClip>("music");
		music.AddComponent<gameMusic>();

		var menu = Obj("menu", 0, 0, 0).AddComponent<MenuAnimate>();
		menu.background_image = Art<Texture2D>("background_image");
		menu.introText_image = Art<Texture2D>("introText_image");
		menu.zombie1_image = Art<Texture2D>("zombie1_image");
		menu.zombie2_image = Art<Texture2D>("zombie2_image");
		menu.newGameTex2D = Art<Texture2D>("newGameTex2D");
		menu.gameOverTexture = Art<Texture2D>("gameOverTexture");
		menu.texture_tabler = Art<Texture2D>("texture_tabler");
		menu.BossIcon = Art<Texture2D>("BossIcon");
		menu.NormalMode = Art<Texture2D>("NormalMode");
		menu.BGimage = Art<Texture2D>("BGimage");
		menu.font = Art<Font>("font");
		menu.music_play = music;
		menu.key_left = left;
		menu.key_right = right;
		menu.key_space = space;
		menu.key_attack = attack;
		// The menu pads overlap: at 480x320 the new game pad covers x 160 to 320 and y 130 to 190,
		// while the boss and normal pads split the whole screen at x 240.
		menu.tuchNewGame = Pad("new game pad", w / 2 - 80, h / 2 - 30, 160, 60);
		menu.tuchBossGame = Pad("boss game pad", 0, 0, w / 2, h);
		menu.tuchNormGame = Pad("normal game pad", w / 2, 0, w / 2, h);
		menu.RETURN_tuch = Pad("return pad", w / 2 - 100, 40, 90, 60);
		menu.BACKMENU_tuch = Pad("back to menu pad", w / 2 + 10, 40, 90, 60);

		// z -18 is the wall plane that a thrown brick flies to before it falls.
		var levels = Obj("levels", 0, -50, -18).AddComponent<cZombies>();
		levels.Zombie_One = Monster<ZombieController>("Zombie").gameObject;
		levels.skinsMonsters = new[] { Art<Texture2D>("skin1"), Art<Texture2D>("skin2"), Art<Texture2D>("skin3") };

		var boss = Monster<RaidBossController>("RaidBoss");
		boss.hp_bar = Art<Texture2D>("hp_bar");
		Obj("boss spawner", 0, -50, -18).AddComponent<RaidBoss>().b = boss.gameObject;

		var brick = Model("brick", 0, 0, 0, null, "brick");
		var respawn = brick.AddComponent<_sendRespawn>();
		// A self reference: Instantiate points references inside the copied hierarchy at the
		// copies, so each spawned brick's field names that brick's own component.
		respawn.sendRespawn = respawn;
		// enabled is a field that Instantiate copies, so every spawned brick starts with this
		// component disabled as well.
		respawn.enabled = false;
		Engine.Prefab(brick);
		// Two brick spawners, one on each side of the player's start at x 0, at its height and
		// depth.
		foreach (var x in new[] { -40, 40 })
		{
			var spawner = Obj("brick spawner", x, 30, -7).AddComponent<spawn_brick>();
			spawner.brick = brick;
			spawner.time_resp = 30;
		}

		var map = Obj("map", 0, 0, 0).AddComponent<MapChanger>();
		map.light_top = Obj("light_top", 0, 60, -7);
		map.light_top.AddComponent<Light>();
		// The top light follows the player.
		map.light_top.AddComponent<SmoothFollow2D>().target = player.transform;
		map.background_texture = Model("background", 0, 0, -40);
		map.Wall_texture = Model("wall", 0, -10, -19);
		map.Level1_3B = Art<Material>("Level1_3B");
		map.Level1_3W = Art<Material>("Level1_3W");
		map.Level4_6B = Art<Material>("Level4_6B");
		map.Level4_6W = Art<Material>("Level4_6W");
		map.Level6_9B = Art<Material>("Level6_9B");
		map.Level6_9W = Art<Material>("Level6_9W");
		map.blueColorLight = new Color(0.5f, 0.6f, 1);
		map.param_mapColorLight = new Color(1, 0.9f, 0.7f);
		map.Light6_9 = new Color(0.7f, 1, 0.6f);

		Obj("ads", 0, 0, 0).AddComponent<AdmobBanner>();
	}

	static void TestMode()
	{
		var screen = Obj("test mode", 0, 0, 0);
		screen.AddComponent<test_mode>().test_modeScreen = Art<Texture2D>("test_modeScreen");
		var pick = screen.AddComponent<guipick>();
		pick.HorizontalPositionx = float.PositiveInfinity;
		pick.VerticalPositiony = float.PositiveInfinity;
		pick.Width = 1;
		pick.Height = 1;
		// Prefab hands back the object it took out of the scene, so the particle is a template
		// kept out of the scene, and guipick gets its transform.
		pick.particle = Engine.Prefab(Obj("particle", 0, 0, 0)).transform;
	}
}
