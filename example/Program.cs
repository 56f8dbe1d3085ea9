using System;
using UnityEngine;

// The start: builds the scene named by the first argument (levels if none), with the device
// offline from the start if the second argument says "offline", then reads the player's
// commands, one a line, and prints what each played. PlayerPrefs go to the file named by
// JUMPYCAT_PREFS, else to playerprefs.txt in the working folder.
string scene = args.Length > 0 ? args[0] : "levels";
player device = new player(Environment.GetEnvironmentVariable("JUMPYCAT_PREFS") ?? "playerprefs.txt");
if (args.Length > 1 && args[1] == "offline")
	Application.internetReachability = NetworkReachability.NotReachable;
Console.Write(device.start(scene));
string line;
while ((line = Console.ReadLine()) != null)
{
	if (Console.IsInputRedirected)
		Console.WriteLine("> " + line);
	Console.Write(device.run(line));
}
