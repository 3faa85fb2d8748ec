// The host's part: stands in for the engine's scene files and the bot prefab. Objects, their
// fields and layout only, no logic of the game; no art, only boxes where the physics needs them,
// and clips that are names.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("MainMenuNew", BuildMenu);
		Engine.RegisterScene("Game", BuildGame);
		Engine.RegisterPrefab("Bots/Bot0", BuildBot);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent?.transform;
		go.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static Collider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		Collider box = go.AddComponent<Collider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static Text Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	static T Sounding<T>(GameObject go, string clip) where T : Component, new()
	{
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>().clip = new AudioClip(clip);
		return go.AddComponent<T>();
	}

	static void BuildMenu()
	{
		GameObject canvas = Make("Canvas");
		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		menu.mainMenu = Make("mainMenu", canvas);
		menu.bestScore = Label("bestScore", menu.mainMenu);
		menu.totalCompleted = Label("totalCompleted", menu.mainMenu);
		menu.myCredits = Label("myCredits", canvas);
		menu.selectionMenu = Make("selectionMenu", canvas);
		menu.selectionMenu1 = Make("selectionMenu1", canvas, false);
		menu.achievementsMenu = Make("achievementsMenu", canvas);
		menu.storeMenu = Make("storeMenu", canvas);
		menu.backButton = Make("backButton", canvas);
		menu.soundOn = Make("soundOn", canvas);
		menu.soundOff = Make("soundOff", canvas, false);
		menu.checkmarks = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			menu.checkmarks[i] = Make("checkmark" + (i + 1), menu.achievementsMenu);
		}
		Make("Challenges").AddComponent<Challenges>().checkmarks = menu.checkmarks;
		menu.unityAds = Make("unityAds");
		menu.unityAds.AddComponent<myAdsManager>().menuManager = menu.gameObject;
		Sounding<MenuAudio>(Make("MenuAudio"), "click").clickOn = new AudioClip("click");
		Sounding<BotPresentation>(Make("BotPresentation", z: 3), "step");
		Make("Framerate").AddComponent<Framerate>().frameText = Label("frameText", canvas);
		GameObject camera = MakeCamera("newCamera");
		camera.AddComponent<newCamera>().lowerBuildings = Buildings(null);
		Spaceship();
	}

	static void BuildGame()
	{
		GameObject canvas = Make("Canvas");
		GameObject camera = MakeCamera("Main Camera");
		myCamera game = camera.AddComponent<myCamera>();
		game.objectPool = Make("ObjectPool");
		ObjectPool pool = game.objectPool.AddComponent<ObjectPool>();
		pool.cars = new GameObject[58];
		for (int i = 0; i < 58; i++)
		{
			pool.cars[i] = Hit("car" + i, game.objectPool, new Vector3(0, 0.5f, 0), new Vector3(3, 1, 1.5f));
			pool.cars[i].AddComponent<CarController>();
		}
		pool.bullets = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			pool.bullets[i] = Hit("bullet" + i, game.objectPool, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f));
			pool.bullets[i].AddComponent<Bullet>();
		}
		pool.lowerBuildings = Buildings(game.objectPool);
		game.score = Make("score", canvas);
		game.distance = Label("distance", game.score);
		game.startButton = Make("startButton", canvas);
		game.leftButton = Make("leftButton", canvas, false);
		game.rightButton = Make("rightButton", canvas, false);
		game.pauseButtom = Make("pauseButtom", canvas, false);
		game.pauseButtom.AddComponent<PauseButton>();
		game.pauseMenu = Make("pauseMenu", canvas, false);
		game.endGamePanel = Make("endGamePanel", canvas, false);
		game.finalDistance = Label("finalDistance", game.endGamePanel);
		game.newBest = Label("newBest", game.endGamePanel);
		game.achievementMenu = Make("achievementMenu", canvas, false);
		game.completedChallenge = Label("completedChallenge", game.achievementMenu);
		game.tutorialWindow = Make("tutorialWindow", canvas, false);
		game.tutorialSlow = Make("tutorialSlow", game.tutorialWindow);
		game.tutorialRight = Make("tutorialRight", game.tutorialWindow, false);
		game.challenges = new string[] { "1000M IN A DAY", "500M IN ALL", "250M IN A RUN", "1000M IN ALL", "5000M IN ALL",
			"500M IN A RUN", "10000M IN ALL", "1000M IN A RUN", "50000M IN ALL", "100000M IN ALL" };
		Make("Framerate").AddComponent<Framerate>().frameText = Label("frameText", canvas);
		GameObject countdown = Make("countdown", z: 3);
		countdown.AddComponent<TextMesh>();
		countdown.AddComponent<TextScript>();
		Sounding<OpenDoor>(Make("door", z: 1), "door");
		Box(Make("startFloor"), new Vector3(0, -0.5f, -15), new Vector3(6, 1, 30), false);
		GameObject lanes = Make("LaneSpawner");
		LaneSpawner spawner = lanes.AddComponent<LaneSpawner>();
		// What leaves the road on either side reaches the spawner's trigger.
		Box(lanes, new Vector3(-26, 0, 50000), new Vector3(8, 20, 100000), true);
		Box(lanes, new Vector3(26, 0, 50000), new Vector3(8, 20, 100000), true);
		spawner.EasyTracks = Sections("easy", 2, game.objectPool);
		spawner.MediumTracks = Sections("medium", 3, game.objectPool);
		spawner.HardTracks = Sections("hard", 4, game.objectPool);
		Spaceship();
	}

	static GameObject BuildBot()
	{
		GameObject go = Make("Bot0");
		go.AddComponent<Rigidbody>();
		Collider body = Box(go, new Vector3(0, 0.5f, 0), new Vector3(0.5f, 1, 0.5f), false);
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		Bot1 bot = go.AddComponent<Bot1>();
		bot.myCollider = body;
		bot.shadow = Make("shadow", go);
		bot.stepSound = new AudioClip("step");
		bot.hitSound = new AudioClip("hit");
		return go;
	}

	/// <summary>
	/// Behind the bot and above the track: its tall trigger passes the ends of sections and
	/// building blocks and the spaceships overhead.
	/// </summary>
	static GameObject MakeCamera(string name)
	{
		GameObject go = Make(name, y: 4, z: -14);
		go.AddComponent<Camera>();
		go.AddComponent<Rigidbody>();
		Box(go, new Vector3(0, 105, 0), new Vector3(20, 200, 1), true);
		return go;
	}

	static GameObject[] Buildings(GameObject parent)
	{
		GameObject[] blocks = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			blocks[i] = Make("Buildings" + i, parent, false, "Buildings");
			Box(blocks[i], new Vector3(0, 10, 240), new Vector3(10, 2, 0.2f), true);
		}
		return blocks;
	}

	static void Spaceship()
	{
		GameObject ship = Make("Spaceship", tag: "Spaceship", y: 200, z: -60);
		ship.AddComponent<Rigidbody>();
		Box(ship, Vector3.zero, new Vector3(4, 2, 4), false);
		ship.AddComponent<Spaceship>();
	}

	static GameObject Hit(string name, GameObject parent, Vector3 center, Vector3 size)
	{
		GameObject go = Make(name, parent, false, "Hit");
		go.AddComponent<Rigidbody>();
		Box(go, center, size, true);
		return go;
	}

	static void Floor(GameObject section, float from, float to)
	{
		Box(Make("floor", section), new Vector3(0, -0.5f, (from + to) / 2), new Vector3(6, 1, to - from), false);
	}

	/// <summary>
	/// Fifteen sections of 20 units; each holds one kind of obstacle, from 8 units in, and ends in
	/// a thin trigger that the camera passes.
	/// </summary>
	static GameObject[] Sections(string level, int lanes, GameObject pool)
	{
		GameObject[] sections = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			GameObject root = sections[i] = Make(level + i, active: false);
			root.AddComponent<PrefabSets>().length = 20;
			Box(root, new Vector3(0, 10, 20), new Vector3(10, 2, 0.2f), true);
			Floor(root, 0, i % 8 == 5 ? 8 : 20);
			switch (i % 8)
			{
				case 1:
					roadManager road = Make("road", root, z: 8).AddComponent<roadManager>();
					road.objectPool = pool;
					road.lanes = lanes;
					break;
				case 2:
					Sounding<Gun>(Make("gun", root, x: -15, y: 0.5f, z: 10), "shot").objectPool = pool;
					break;
				case 3:
					Sounding<Smasher>(Make("smasher", root, y: 3, z: 10), "smash");
					break;
				case 4:
					Baseballer batter = Sounding<Baseballer>(Make("baseballer", root, x: 2, z: 10), "bat");
					batter.catchSound = new AudioClip("catch");
					batter.shotSound = new AudioClip("bat");
					break;
				case 5:
					Floor(root, 14, 20);
					GameObject platform = Make("platform", root, tag: "Platform", z: 8);
					platform.AddComponent<Rigidbody>();
					Box(platform, new Vector3(0, -0.5f, 2), new Vector3(6, 1, 4), false);
					platform.AddComponent<MovingPlatform>().myOffset = 8;
					break;
				case 6:
					GameObject circle = Make("circularPlatform", root, tag: "Platform", x: 4, y: -2.5f, z: 10);
					circle.AddComponent<Rigidbody>();
					Box(circle, Vector3.zero, new Vector3(2, 1, 2), false);
					circularPlatform turning = circle.AddComponent<circularPlatform>();
					turning.speed = 100;
					turning.direction = 1;
					break;
				case 7:
					GameObject rotator = Make("ballRotator", root, z: 10);
					rotator.AddComponent<BallCircular>().balls = new GameObject[] { Ball(rotator, -3), Ball(rotator, 3) };
					break;
			}
		}
		return sections;
	}

	static GameObject Ball(GameObject rotator, float x)
	{
		GameObject ball = Make("ball", rotator, tag: "Hit", x: x, y: 0.5f);
		Box(ball, Vector3.zero, new Vector3(1, 1, 1), true);
		return ball;
	}
}
