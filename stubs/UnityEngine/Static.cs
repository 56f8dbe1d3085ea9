// Stand-in for Unity 4's static services (Time, Screen, Input, Application, Physics2D,
// PlayerPrefs). Not Unity: only what the game's scripts and the player call; the player
// sets the device's state (input, reachability, the PlayerPrefs file) through Host and here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		LeftArrow,
		RightArrow,
		DownArrow
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float maximumDeltaTime = 1f / 3f;
	}

	public static class Screen
	{
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class Input
	{
		internal static bool mouseHeld;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void Clear()
		{
			mouseHeld = false;
			keysDown.Clear();
			keysUp.Clear();
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		// As in Unity, the scene changes at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.pendingLoad = name;
		}
	}

	public static class Physics2D
	{
		// The last made (so a child before its parent) enabled collider whose bounds hold the point.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			for (int i = Host.objects.Count - 1; i >= 0; i--)
			{
				Collider2D found = Host.objects[i].collider2D;
				if (found != null && found.enabled && found.bounds.Holds(point))
					return found;
			}
			return null;
		}
	}

	// Kept in a text file, a "key<TAB>value" line each, written by Save().
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (file != null && File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
						values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { return HasKey(key) ? int.Parse(values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return HasKey(key) ? float.Parse(values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static void Save()
		{
			if (file == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
