/*
 * Drives a level2 session from standard input. The first word of each line picks frame, tap, set,
 * send or show. Any exception is printed and the loop goes on. After each command, a requested
 * scene load either ends the session (MainMenu) or rebuilds level2.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: plays the host's part. It builds level2, then runs the commands read from standard
// input, one a line ('#' starts a comment).
new Level();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Text after '#' is dropped, so "frame 3 # x" gives frame and 3.
	var word = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0) continue;
	try
	{
		switch (word[0])
		{
			case "frame":
				for (var n = word.Length > 1 ? int.Parse(word[1]) : 1; n > 0; n--) Engine.Frame();
				Console.WriteLine("HUD: " + string.Join(" | ", Engine.labels));
				break;
			case "tap":
				Engine.Tap(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
				break;
			case "set":
				// Writes the value into every component on the object that has a public field of
				// that name; components without it are skipped.
				foreach (var c in Find(word[1]).GetComponents<Component>())
					if (c.GetType().GetField(word[2]) is { } field)
						field.SetValue(c, Convert.ChangeType(word[3], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "send":
				Find(word[1]).SendMessage(word[2], word.Length > 3 ? word[3] : null);
				break;
			case "show":
				Find(word[1]).SetActive(true);
				break;
			default:
				Console.WriteLine("unknown command " + word[0]);
				break;
		}
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + e.Message);
	}
	if (Engine.scene == "MainMenu")
	{
		Console.WriteLine("MainMenu is not part of this code: the start ends.");
		break;
	}
	// new Level calls Engine.Begin, which resets scene to null, so the rebuild happens once per
	// load.
	if (Engine.scene == "level2") new Level();
}

static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);
