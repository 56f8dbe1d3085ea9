/*
 * Drives the game from text commands. The constructor resets Host, points PlayerPrefs at the given
 * file and makes scenes.build the scene loader, and start then loads the first scene. run splits
 * one line, looks up the named target, feeds one input to Host and usually advances one frame.
 * played then drains Host.log into the reply, folding repeats and adding a scene line when the
 * level changed. show and stats answer at once, with no frame and without draining the log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

// Plays the device for the game: loads scenes, runs frames, clicks, presses, taps, keys and the
// network, and tells what played. The start and the tests both drive the game through run().
public class player
{
	public player(string prefsPath)
	{
		Host.Reset();
		PlayerPrefs.path = prefsPath;
		// start hands only a scene name to Host.LoadLevel; the objects themselves come from
		// scenes.build through this hook.
		Host.sceneLoader = scenes.build;
	}

	public string start(string scene)
	{
		// scenes.build turns any name other than comix, levels and menuMain into a level scene, so
		// names are checked here first.
		if (!scenes.exists(scene))
			return "no scene " + scene + "\n";
		Host.LoadLevel(scene);
		Host.Frame();
		return played(null);
	}

	public string run(string line)
	{
		// Extra spaces are dropped; a blank or all-space line gives no words and an empty reply.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		// Kept from before the command so played can tell whether the level changed.
		string scene = Application.loadedLevelName;
		// Null both when the word is absent and when no object has that name; missing tells the
		// two apart by word count.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		float x = 0f, y = 0f;
		int count = 1;
		KeyCode key = KeyCode.Escape;
		switch (words[0])
		{
		case "load":
			if (words.Length < 2 || !scenes.exists(words[1]))
				return "no scene " + (words.Length < 2 ? "named" : words[1]) + "\n";
			Application.LoadLevel(words[1]);
			Host.Frame();
			// With null, played prints the scene line even when the same scene is reloaded.
			scene = null;
			break;
		case "frames":
			// Zero is allowed: no frame runs, but whatever is already logged is still reported.
			if (words.Length < 2 || !int.TryParse(words[1], out count) || count < 0)
				return "usage: frames N\n";
			for (int i = 0; i < count; i++)
				Host.Frame();
			break;
		case "click":
		case "press":
		case "release":
			if (target == null)
				return missing(words);
			// press and release share Host.Press, with true for press. A false result returns at
			// once and skips the frame.
			if (!(words[0] == "click" ? Host.Click(target) : Host.Press(target, words[0] == "press")))
				return words[1] + " has no enabled collider\n";
			Host.Frame();
			break;
		case "tap":
			if (target == null)
				return missing(words);
			if (GameObject.Find("cameraUI") == null)
				return "no cameraUI in this scene\n";
			// The target's world position goes through cameraUI's camera to a screen point, and a
			// mouse-down is sent there.
			Host.MouseDown(GameObject.Find("cameraUI").camera.WorldToScreenPoint(target.transform.position));
			Host.Frame();
			break;
		case "key":
		case "keyup":
			// The true argument ignores case, so escape works; any KeyCode name parses, not just
			// the four listed.
			if (words.Length < 2 || !Enum.TryParse(words[1], true, out key))
				return "keys: Escape, LeftArrow, RightArrow, DownArrow\n";
			if (words[0] == "key")
				Host.KeyDown(key);
			else
				Host.KeyUp(key);
			Host.Frame();
			break;
		case "place":
			if (target == null)
				return missing(words);
			// Invariant culture, so 1.5 parses in any locale. z is kept, and no frame runs, so the
			// move takes effect at the next frame.
			if (words.Length < 4 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				return "usage: place NAME X Y\n";
			target.transform.position = new Vector3(x, y, target.transform.position.z);
			break;
		case "offline":
		case "online":
			Application.internetReachability = words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			break;
		case "show":
			if (target == null)
				return missing(words);
			// show and stats return before played, so the log keeps filling until a later command
			// reports it.
			return show(target);
		case "stats":
			return statsText();
		default:
			return "commands: load NAME, frames N, click NAME, press NAME, release NAME, tap NAME, key KEY, keyup KEY, place NAME X Y, offline, online, show NAME, stats\n";
		}
		return played(scene);
	}

	static string missing(string[] words)
	{
		return words.Length < 2 ? "usage: " + words[0] + " NAME\n" : "no object " + words[1] + "\n";
	}

	// What played since the last command, a line each (repeats counted), and any scene load.
	static string played(string scene)
	{
		List<string> lines = new List<string>();
		Dictionary<string, int> counts = new Dictionary<string, int>();
		foreach (string entry in Host.log)
		{
			// Only first occurrences enter lines, in their original order: a log of a, b, a gives
			// "a (x2)" then "b".
			if (!counts.ContainsKey(entry))
				lines.Add(entry);
			counts[entry] = counts.TryGetValue(entry, out int seen) ? seen + 1 : 1;
		}
		Host.log.Clear();
		StringBuilder text = new StringBuilder();
		foreach (string entry in lines)
			text.Append(entry + (counts[entry] > 1 ? " (x" + counts[entry] + ")" : "") + "\n");
		if (Application.loadedLevelName != scene)
			text.Append("scene: " + Application.loadedLevelName + "\n");
		return text.ToString();
	}

	static string show(GameObject go)
	{
		StringBuilder text = new StringBuilder(go.name + " at " + go.transform.position);
		Vector3 scale = go.transform.localScale;
		if (scale.x != 1f || scale.y != 1f || scale.z != 1f)
			text.Append(" scale " + scale);
		foreach (Component component in go.GetComponents<Component>())
		{
			string on = component is Behaviour behaviour ? (behaviour.enabled ? " on" : " off") : "";
			if (component is UILabel label)
				text.Append("; label" + on + " \"" + label.text.Replace("\n", "\\n") + "\"");
			else if (component is UISprite sprite)
				text.Append("; sprite" + on + " " + sprite.spriteName + (sprite.color.a < 1f ? " greyed" : ""));
			else if (component is TextMesh mesh)
				text.Append("; text \"" + mesh.text + "\"");
			else if (component is AudioSource audio)
				text.Append("; audio" + (audio.isPlaying ? " playing " + audio.clip?.name : " stopped"));
			else if (component is SkeletonAnimation skeleton)
				text.Append("; skeleton" + on + " " + skeleton.state);
			else if (component is Animation animation)
				text.Append("; animation" + on + (animation.isPlaying ? " playing" : " stopped"));
			else if (!(component is Transform))
				text.Append("; " + component.GetType().Name + on);
		}
		return text + "\n";
	}

	static string statsText()
	{
		StringBuilder text = new StringBuilder();
		// Public instance fields declared on stats itself; inherited ones are left out.
		foreach (FieldInfo field in typeof(stats).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			object value = field.GetValue(GameObject.Find("stats").GetComponent<stats>());
			if (value is Array values)
			{
				List<string> items = new List<string>();
				foreach (object item in values)
					items.Add(item.ToString());
				// Array fields print as one comma-joined list, such as 3,0,1.
				value = string.Join(",", items);
			}
			// Invariant culture, so float fields print with a dot.
			text.Append(field.Name + " = " + Convert.ToString(value, CultureInfo.InvariantCulture) + "\n");
		}
		return text.ToString();
	}
}
