/*
 * Plays the Game scene through the fixture's StartRun, EndRunAt and Section helpers and checks the
 * run's rules: tutorial, start, walking and falling, speed buttons, the track the spawner lays
 * out, pooled cars and bullets, moving obstacles, recycled buildings, pause, restart and the HUD.
 * Tests place the bot, camera or a section at a set spot and then advance Engine time, so the
 * asserted positions are the steps taken from there. Where the camera is moved by hand, its parent
 * is cleared first so the parent's later moves do not shift it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class RunTests : Fixture
{
	[Fact]
	public void TutorialShowsOnTheFirstRunOnly()
	{
		// The fixture's prefs have no Tutorial key, so the first Game load shows the tutorial and
		// hides Start. EndTutorial swaps them, and the window stays off on the reload, so ending
		// the tutorial is remembered across loads.
		One<MenuManager>().StartGame();
		Engine.Frame();
		myCamera game = One<myCamera>();
		Assert.True(game.tutorialWindow.activeSelf && !game.startButton.activeSelf);
		game.ShowRightSide();
		Assert.True(game.tutorialRight.activeSelf && !game.tutorialSlow.activeSelf);
		game.EndTutorial();
		Assert.True(game.startButton.activeSelf && !game.tutorialWindow.activeSelf);
		Load("Game");
		Assert.False(One<myCamera>().tutorialWindow.activeSelf);
	}

	[Fact]
	public void StartOpensTheDoorAndShowsTheRunButtons()
	{
		// StartRun sets Tutorial to 1 first, so the run starts straight away at a walking speed of
		// 2.5.
		myCamera game = StartRun();
		Assert.Equal(2.5f, game.characterSpeed);
		Assert.True(One<Bot1>().GetComponent<Animator>().GetBool("Start"));
		Assert.True(One<OpenDoor>().GetComponent<Animator>().GetBool("OpenDoor"));
		Assert.False(game.startButton.activeSelf);
		Assert.True(game.leftButton.activeSelf && game.rightButton.activeSelf && game.pauseButtom.activeSelf);
	}

	[Fact]
	public void BotWalksOnTheTrackAndAFallEndsTheRun()
	{
		myCamera game = StartRun();
		Transform bot = One<Bot1>().transform;
		// At 2.5 a second for 2 s, the bot reaches z 5 on the ground and the camera trails 14
		// behind. The distance shows 5 / 2 truncated to 2, which is why EndRunAt places the bot at
		// distance * 2.
		Engine.Run(2);
		Assert.InRange(bot.position.z, 4.9f, 5.1f);
		Assert.Equal(0, bot.position.y);
		Assert.Equal(bot.position.z - 14, game.transform.position.z, 3);
		Assert.Equal("2", game.distance.text);
		// Moving the bot 20 to the side leaves it off the track, so within 0.2 s it drops below
		// -0.2 and the run buttons hide.
		bot.position = new Vector3(20, 0, bot.position.z);
		Engine.Run(0.2f);
		Assert.True(bot.position.y < -0.2f);
		Assert.False(game.leftButton.activeSelf);
	}

	[Fact]
	public void SpeedButtonsHoldTheirSpeedAndReleaseOnlyTheirOwn()
	{
		myCamera game = StartRun();
		Animator anim = One<Bot1>().GetComponent<Animator>();
		// A held speed-up runs at 5, so 1 s reaches z 5.
		game.SpeedUp(true);
		Engine.Run(1);
		Assert.InRange(One<Bot1>().transform.position.z, 4.9f, 5.1f);
		Assert.True(anim.GetBool("Running"));
		// The latest press sets the speed. Releasing speed-up while slow leaves 1.5, and releasing
		// slow returns to the 2.5 walk. Pressing up and then releasing down still gives 5, so a
		// release resets the speed only when its own button set it.
		game.SpeedDown(true);
		Assert.Equal(1.5f, game.characterSpeed);
		Assert.True(anim.GetBool("Ambling") && !anim.GetBool("Running"));
		game.SpeedUp(false);
		Assert.Equal(1.5f, game.characterSpeed);
		game.SpeedDown(false);
		Assert.Equal(2.5f, game.characterSpeed);
		Assert.True(anim.GetBool("WalkOn") && !anim.GetBool("Ambling"));
		game.SpeedUp(true);
		game.SpeedDown(false);
		Assert.Equal(5f, game.characterSpeed);
	}

	[Fact]
	public void TrackKeepsComingHarderAndPassedSectionsAreReused()
	{
		StartRun();
		LaneSpawner spawner = One<LaneSpawner>();
		Transform camera = One<myCamera>().transform;
		camera.parent = null;
		List<(GameObject section, float z)> seen = new List<(GameObject, float)>();
		// The camera is swept by hand from -14 to 760 in steps of 0.4, one frame per step. Each
		// active section must overlap the window from 1 behind to 30 ahead of the camera.
		for (float z = -14; z < 760; z += 0.4f)
		{
			camera.position = new Vector3(0, 4, z);
			Engine.Frame();
			foreach (PrefabSets s in Object.FindObjectsOfType(typeof(PrefabSets)))
			{
				float start = s.transform.position.z;
				if (!seen.Contains((s.gameObject, start)))
				{
					seen.Add((s.gameObject, start));
				}
				Assert.True(start + s.length > z - 1 && start < z + 30);
			}
		}
		// Sections are recorded in the order first seen, so the i-th start must be i * 20, with no
		// gap or repeat. Starts up to 120 come from EasyTracks, up to 320 from MediumTracks, and
		// later ones from HardTracks.
		for (int i = 0; i < seen.Count; i++)
		{
			Assert.Equal(i * 20, seen[i].z);
			Assert.Contains(seen[i].section, seen[i].z <= 120 ? spawner.EasyTracks : seen[i].z <= 320 ? spawner.MediumTracks : spawner.HardTracks);
		}
		// There are fewer distinct objects than placements, so at least one section was placed
		// twice.
		Assert.NotEqual(seen.Count, new HashSet<GameObject>(seen.ConvertAll(s => s.section)).Count);
	}

	[Fact]
	public void RoadsDriveCarsFromTheRingUntilTheyLeaveTheRoad()
	{
		StartRun();
		Section(1);
		ObjectPool pool = One<ObjectPool>();
		// Starting the car index at 57 and seeing it land within 1 to 9 after 2.6 s shows it wraps
		// round the pool.
		pool.carCount = 57;
		Engine.Run(2.6f);
		Assert.InRange(pool.carCount, 1, 9);
		Engine.Run(5);
		Object[] cars = Object.FindObjectsOfType(typeof(CarController));
		Assert.NotEmpty(cars);
		// Each car moves at least 0.9 along x in 0.1 s, keeps its z, and stays within -21 to 21.
		foreach (CarController car in cars)
		{
			Vector3 was = car.transform.position;
			Engine.Run(0.1f);
			Assert.InRange(car.transform.position.x, -21, 21);
			Assert.True(System.Math.Abs(car.transform.position.x - was.x) >= 0.9f && car.transform.position.z == was.z);
		}
	}

	[Fact]
	public void ACarThatReachesTheBotEndsTheRunWithTheHitSound()
	{
		myCamera game = StartRun();
		Bot1 bot = One<Bot1>();
		GameObject car = One<ObjectPool>().cars[0];
		CarController driver = car.GetComponent<CarController>();
		// The first pooled car starts 4 units from the bot along -x at speed 10, so it reaches the
		// bot within 0.5 s. The hit plays its sound, sets Breaking and hides the run buttons, and
		// afterwards the bot no longer moves.
		driver.direction = 1;
		driver.speed = 10;
		driver.newPos = bot.transform.position + new Vector3(-4, 0, 0);
		car.SetActive(true);
		Assert.Contains("sound: hit", Printed(() => Engine.Run(0.5f)));
		Assert.True(bot.GetComponent<Animator>().GetBool("Breaking"));
		Assert.False(game.leftButton.activeSelf);
		float z = bot.transform.position.z;
		Engine.Run(0.5f);
		Assert.Equal(z, bot.transform.position.z);
	}

	[Fact]
	public void GunsFireFromTheRingOfTwenty()
	{
		StartRun();
		Section(2);
		Engine.Run(2.1f);
		Assert.NotEqual(0, Active<Bullet>());
		ObjectPool pool = One<ObjectPool>();
		Gun gun = One<Gun>();
		// With the count at 19, two shots use bullets 19 and then 0, leaving the count at 1, so
		// the 20 bullets form a ring. 0.1 s later, bullet 0 is 1 to 2 past the gun along x.
		pool.bulletCount = 19;
		gun.SpawnBullet();
		gun.SpawnBullet();
		Assert.Equal(1, pool.bulletCount);
		Assert.True(pool.bullets[19].activeSelf);
		Engine.Run(0.1f);
		Assert.InRange(pool.bullets[0].transform.position.x - gun.transform.position.x, 1, 2);
	}

	[Fact]
	public void ObstaclesMoveOnTheirOwn()
	{
		StartRun();
		// Kinds 3, 4, 6 and 7 are switched on together so that one run covers every moving
		// obstacle checked below.
		foreach (int kind in new[] { 3, 4, 6, 7 })
		{
			Section(kind);
		}
		Transform circle = One<circularPlatform>().transform;
		Vector3 was = circle.position;
		Engine.Run(0.1f);
		// After 0.1 s the circular platform's z is unchanged to one decimal place, while its y has
		// moved by the later check.
		Assert.Equal(was.z, circle.position.z, 1);
		Engine.Run(2f);
		Assert.True(One<Smasher>().GetComponent<Animator>().GetBool("SmashAgain"));
		Assert.InRange(One<Baseballer>().GetComponent<Animator>().speed, 1.1f, 1.55f);
		Assert.NotEqual(was.y, circle.position.y);
		Assert.InRange(One<BallCircular>().balls[0].transform.eulerAngles.y, 190, 400);
	}

	[Fact]
	public void MovingPlatformPausesAtEachEndAndCarriesTheBot()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		Load("Game");
		Transform section = Section(5).transform;
		// The spawner is switched off after Section(5), so no other track is laid there. The
		// platform is found by its parent, section 5.
		One<LaneSpawner>().gameObject.SetActive(false);
		Transform platform = ((MovingPlatform)System.Array.Find(Object.FindObjectsOfType(typeof(MovingPlatform)), p => ((MovingPlatform)p).transform.parent == section)).transform;
		Transform bot = One<Bot1>().transform;
		// No StartGame is called, so the bot does not walk; its z changes only by riding the
		// platform.
		bot.position = new Vector3(0, 0, 410);
		int atMax = 0;
		float least = 1000, most = 0, botMost = 0;
		for (int i = 0; i < 240; i++)
		{
			Engine.Frame();
			least = System.Math.Min(least, platform.position.z);
			most = System.Math.Max(most, platform.position.z);
			botMost = System.Math.Max(botMost, bot.position.z);
			atMax += platform.position.z > 413.99f ? 1 : 0;
		}
		// The platform runs between 408 and 414 and stays above 413.99 for 30 to 80 of the 240
		// frames, which is its pause at that end. The bot, placed at 410, rides it to about 416,
		// which is its start plus the platform's 6 of travel.
		Assert.Equal(408, least, 2);
		Assert.Equal(414, most, 2);
		Assert.InRange(atMax, 30, 80);
		Assert.InRange(botMost, 415.9f, 416.1f);
	}

	[Fact]
	public void BuildingsLeapfrogAndShipsAreParkedBehindTheRun()
	{
		StartRun();
		ObjectPool pool = One<ObjectPool>();
		Transform camera = One<myCamera>().transform;
		camera.parent = null;
		float end = PassBlock(camera, pool.lowerBuildings);
		// As in the menu, a passed block jumps 480 past its end and two blocks stay active. Here,
		// though, the parked ship ends up at z -100 to -95, behind the run's start.
		Assert.Equal(end + 480, pool.myPosition.z, 1);
		Assert.Equal(2, System.Array.FindAll(pool.lowerBuildings, b => b.activeSelf).Length);
		Assert.InRange(ParkShip(camera), -100, -95);
		for (int i = 0; i < 10; i++)
		{
			Load("Game");
			Assert.Equal(2, System.Array.FindAll(One<ObjectPool>().lowerBuildings, b => b.activeSelf).Length);
		}
	}

	[Fact]
	public void PauseStopsTimeAndSoundAndResumeRestoresThem()
	{
		myCamera game = StartRun();
		Transform bot = One<Bot1>().transform;
		// While paused, 1 s leaves the bot at 0 with volume 0. After resuming, 1 s at 2.5 a second
		// puts it near 2.5.
		game.PauseLevel();
		Engine.Run(1);
		Assert.Equal(0, bot.position.z);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(game.pauseMenu.activeSelf && !game.pauseButtom.activeSelf);
		game.ResumeGame();
		Assert.Equal(1, AudioListener.volume);
		Assert.True(!game.pauseMenu.activeSelf && game.pauseButtom.activeSelf);
		Engine.Run(1);
		Assert.InRange(bot.position.z, 2.4f, 2.6f);
	}

	[Fact]
	public void SoundPrefMutesTheRunAtTheBotsStartAndOnResume()
	{
		// A sound pref of 1 mutes the run from its start and again on resume. Changing the pref to
		// 2 unmutes it at the next resume, so resuming reads the pref again.
		PlayerPrefs.SetInt("sound", 1);
		myCamera game = StartRun();
		Assert.Equal(0, AudioListener.volume);
		game.PauseLevel();
		game.ResumeGame();
		Assert.Equal(0, AudioListener.volume);
		PlayerPrefs.SetInt("sound", 2);
		game.PauseLevel();
		game.ResumeGame();
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void RestartReloadsTheRunAndMenuGoesBack()
	{
		myCamera game = StartRun();
		Engine.Run(1);
		game.PauseLevel();
		// Restarting from the pause brings back time scale 1 and volume 1 and loads a fresh run
		// with a single bot at z 0.
		game.RestartLevel();
		Engine.Frame();
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Active<Bot1>());
		Assert.Equal(0, One<Bot1>().transform.position.z);
		One<myCamera>().LoadMenu();
		Engine.Frame();
		Assert.Equal("MainMenuNew", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void HudShowsFramesPerSecondAndTheCountdown()
	{
		StartRun();
		Engine.Run(1.1f);
		// int.Parse fails the test unless the counter shows a whole number; after 1.1 s that
		// number must be 59 to 62, and the countdown still reads 3.
		Assert.InRange(int.Parse(One<Framerate>().frameText.text), 59, 62);
		Assert.Equal("3", One<TextScript>().GetComponent<TextMesh>().text);
	}
}
