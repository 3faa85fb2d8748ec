using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh menu, as the start does, with the shared state reset.
/// </summary>
public abstract class Fixture
{
	protected Fixture()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		StoreInventory.ClearBalances();
		MarketBilling.Paid = false;
		Advertisement.answer = ShowResult.Finished;
		UnityEngine.Random.InitState(7);
		Load("MainMenuNew");
	}

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	protected static T One<T>() where T : Component
	{
		return (T)Object.FindObjectsOfType(typeof(T))[0];
	}

	protected static int Active<T>() where T : Component
	{
		return Object.FindObjectsOfType(typeof(T)).Length;
	}

	protected static string Printed(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// The run after the tutorial, with the start pressed.
	/// </summary>
	protected static myCamera StartRun()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		Load("Game");
		One<myCamera>().StartGame();
		return One<myCamera>();
	}

	/// <summary>
	/// A run that ends by a fall at that distance (over 10): the bot stands off the track there,
	/// with the spawner off so that no more track is laid out, and falls.
	/// </summary>
	protected static myCamera EndRunAt(int distance, float seconds = 2.5f)
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		Load("Game");
		One<LaneSpawner>().gameObject.SetActive(false);
		One<Bot1>().transform.position = new Vector3(0, 0, distance * 2);
		Engine.Run(seconds);
		return One<myCamera>();
	}

	/// <summary>
	/// A medium section (the example lays out kind i % 8 at index i), switched on far ahead.
	/// </summary>
	protected static GameObject Section(int kind)
	{
		GameObject section = One<LaneSpawner>().MediumTracks[kind];
		section.transform.position = new Vector3(0, 0, 400);
		section.SetActive(true);
		return section;
	}

	/// <summary>
	/// Moves the camera onto the far end of the nearest building block and returns that end.
	/// </summary>
	protected static float PassBlock(Transform camera, GameObject[] blocks)
	{
		float end = float.MaxValue;
		foreach (GameObject block in blocks)
		{
			end = block.activeSelf ? Math.Min(end, block.transform.position.z + 240) : end;
		}
		camera.position = new Vector3(0, 4, end);
		Engine.Run(0.1f);
		return end;
	}

	/// <summary>
	/// Flies the spaceship into the camera and returns where it is 0.1 s later.
	/// </summary>
	protected static float ParkShip(Transform camera)
	{
		Transform ship = One<Spaceship>().transform;
		ship.position = new Vector3(0, 200, camera.position.z - 1);
		Engine.Run(0.1f);
		return ship.position.z;
	}
}
