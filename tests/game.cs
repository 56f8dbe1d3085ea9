using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The game runs in one process-wide engine, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from the start through the player's commands, with its own PlayerPrefs file.
public abstract class game : IDisposable
{
	/// <summary>
	/// GetTempFileName creates an empty file, but only its unique path is wanted; the constructor
	/// deletes it so the first start finds no saved PlayerPrefs.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();
	protected player device;

	protected game()
	{
		File.Delete(prefs);
		// A fixed seed makes each random draw, such as which bonus flies, the same on every run.
		UnityEngine.Random.seed = 7;
	}

	// Starts the program again on the same PlayerPrefs file, as a player would, online or not.
	protected string start(string scene, bool online = true)
	{
		// A new player on the same file keeps what earlier starts saved, as a restart would.
		device = new player(prefs);
		if (!online)
			Application.internetReachability = NetworkReachability.NotReachable;
		return device.start(scene);
	}

	// Starts the program on saved stats that a player who has played before would have.
	protected string start(string scene, Action<stats> saved)
	{
		// The menu is opened first so the stats object exists, and the edits are saved before the
		// second start reads them back.
		start("menuMain");
		saved(statistics);
		statistics.Save();
		return start(scene);
	}

	// A player past the tutorial's tap hints.
	protected static void tutored(stats saved)
	{
		saved.tappedToPlank = saved.tappedToRags = saved.tappedToPaper = saved.tappedToBucket = 1;
	}

	protected string run(params string[] commands)
	{
		// Output of all commands is joined in order, so one regex can check the order of sounds
		// across them.
		string output = "";
		foreach (string command in commands)
			output += device.run(command);
		return output;
	}

	protected string place(string name, float x, float y)
	{
		// The invariant culture writes -3.1 with a dot whatever the machine's locale.
		return run(string.Format(CultureInfo.InvariantCulture, "place {0} {1} {2}", name, x, y));
	}

	// Runs frames while the cat is above the height (at most 600 frames, as the game may stop).
	protected string fallTo(float height)
	{
		string output = "";
		for (int i = 0; i < 600 && cat.y > height; i++)
			output += run("frames 1");
		return output;
	}

	// The cat drops onto the finish line; the win menu and its stars show.
	protected string win()
	{
		return place("catBasic", 0f, at("finish0Image").y + 1f) + run("frames 400");
	}

	// The cat drops onto the window flowers; the lose menu shows.
	protected string crash()
	{
		return place("catBasic", at("windowFlowers").x, at("windowFlowers").y + 1f) + run("frames 300");
	}

	// In the menu: opens house 1, chooses level 1 and, if asked, a bonus.
	protected string choose(int bonus = -1)
	{
		return run("click build", "click level0IconEnabled") + (bonus < 0 ? "" : run("click bonus" + bonus));
	}

	protected static GameObject find(string name)
	{
		return GameObject.Find(name);
	}

	protected static Vector3 at(string name)
	{
		return find(name).transform.position;
	}

	protected static Vector3 cat
	{
		get { return at("catBasic"); }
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
		// Widgets are shown or hidden through enabled; other objects through their renderer.
		return widget != null ? widget.enabled : go.renderer.enabled;
	}

	protected static bool clickable(string name)
	{
		return find(name).collider.enabled;
	}

	public void Dispose()
	{
		// Deleting the file keeps one test's saved progress out of the next.
		File.Delete(prefs);
	}
}
