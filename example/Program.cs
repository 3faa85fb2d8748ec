// The start: does the engine's part. It registers the scenes and the bot prefab, loads
// "MainMenuNew", then runs the typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene("MainMenuNew");
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Command(string[] words)
	{
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0])
		{
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "list":
				Type type = Find(words[1]);
				foreach (Component c in Object.FindObjectsOfType(type ?? typeof(Transform)))
				{
					if (type != null || c.tag == words[1])
					{
						Console.WriteLine(c.name + " " + c.transform.position);
					}
				}
				return;
			case "show":
				Show();
				return;
		}
		// <Class>.<Method> [argument]: the button press, on the first active behaviour of that class.
		string[] parts = words[0].Split('.');
		Type target = parts.Length == 2 ? Find(parts[0]) : null;
		MethodInfo method = target?.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
		Object[] found = target == null ? new Object[0] : Object.FindObjectsOfType(target);
		if (method == null || found.Length == 0)
		{
			Console.WriteLine("unknown: " + words[0] + (target == null ? "" : method == null ? " (no such method)" : " (none active)"));
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		method.Invoke(found[0], parameters.Length == 0 ? null : new[] { Convert.ChangeType(words[1], parameters[0].ParameterType, CultureInfo.InvariantCulture) });
	}

	static Type Find(string name)
	{
		return typeof(MenuManager).Assembly.GetType(name) ?? typeof(Engine).Assembly.GetType("UnityEngine." + name);
	}

	static void Show()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
		foreach (Text t in Object.FindObjectsOfType(typeof(Text)))
		{
			Console.WriteLine(t.name + ": " + t.text);
		}
		foreach (TextMesh t in Object.FindObjectsOfType(typeof(TextMesh)))
		{
			Console.WriteLine(t.name + ": " + t.text);
		}
		Console.WriteLine("active: " + string.Join(" ", Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
			.Where(t => (t.parent?.name == "Canvas" || t.parent?.parent?.name == "Canvas") && t.GetComponent<Text>() == null)
			.Select(t => t.name)));
		Bot1 bot = Object.FindObjectsOfType(typeof(Bot1)).Cast<Bot1>().FirstOrDefault();
		if (bot != null)
		{
			Animator anim = bot.GetComponent<Animator>();
			string[] flags = { "Start", "WalkOn", "Running", "Ambling", "Jumping", "Breaking" };
			Console.WriteLine("bot " + bot.transform.position + " " + string.Join(" ", flags.Where(anim.GetBool)));
		}
	}
}
