using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game runs in one process-wide engine, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from the start through the player's commands, with its own PlayerPrefs file.
public abstract class game : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	protected player device;

	protected game()
	{
		File.Delete(prefs);
		UnityEngine.Random.seed = 7;
	}

	// Starts the program again on the same PlayerPrefs file, as a player would.
	protected string start(string scene)
	{
		device = new player(prefs);
		return device.start(scene);
	}

	protected string run(params string[] commands)
	{
		string output = "";
		foreach (string command in commands)
			output += device.run(command);
		return output;
	}

	protected static GameObject find(string name)
	{
		return GameObject.Find(name);
	}

	protected static stats statistics
	{
		get { return find("stats").GetComponent<stats>(); }
	}

	protected static string text(string name)
	{
		return find(name).GetComponent<UILabel>().text;
	}

	protected static bool shows(string name)
	{
		GameObject go = find(name);
		UIWidget widget = go.GetComponent<UIWidget>();
		return widget != null ? widget.enabled : go.renderer.enabled;
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}
}
