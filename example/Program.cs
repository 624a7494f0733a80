using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: builds the scene named by the first argument (else scene 0) and plays the input lines
// read from stdin in frames of 0.1 s, printing after each line the scene and what the last frame
// drew, then each object that moved or whose camera changed.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
string start = args.Length > 0 ? args[0] : Scenes.Names[0];
if (!Scenes.Names.Contains(start))
{
	Console.Error.WriteLine($"unknown scene {start}; the scenes are {string.Join(", ", Scenes.Names)}");
	return 1;
}
Scenes.Load(start);

string line;
while ((line = Console.ReadLine()) != null)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0)
		continue;
	var before = Host.Objects.ToDictionary(o => o, Describe);
	switch (word[0])
	{
		case "wait":
			Scenes.Wait(float.Parse(word[1]));
			break;
		case "key":
		case "hold":
			// K, or keys held together such as LeftShift+W: down for one frame or S seconds, up in the next.
			KeyCode[] keys = word[1].Split('+').Select(k => Enum.Parse<KeyCode>(k, true)).ToArray();
			Scenes.Hold(word[0] == "key" ? 0.1f : float.Parse(word[2]), keys);
			break;
		case "mouse":
			Host.MoveMouse(float.Parse(word[1]), float.Parse(word[2]));
			Scenes.Wait(0.1f);
			break;
		case "click":
			Host.Click(float.Parse(word[1]), float.Parse(word[2]));
			Scenes.Wait(0.1f);
			break;
		case "pref":
			// As the rest of the game would: a whole number as an int, else a string.
			if (int.TryParse(word[2], out int number))
				PlayerPrefs.SetInt(word[1], number);
			else
				PlayerPrefs.SetString(word[1], string.Join(' ', word.Skip(2)));
			break;
		case "zoom":
			// The rest of the game zooms the player's gun.
			GameObject.Find("Player")?.GetComponent<Gun>().Zoom();
			break;
		case "complete":
			// The rest of the game ends the level.
			GameGUI.isLevelComplete = true;
			break;
		default:
			Console.WriteLine($"unknown input: {line}");
			continue;
	}
	Console.WriteLine($"{Application.loadedLevelName}: {string.Join(", ", Host.Drawn)}");
	foreach (GameObject o in Host.Objects)
	{
		if (before.TryGetValue(o, out string was) && was != Describe(o))
			Console.WriteLine(Describe(o));
	}
}
PlayerPrefs.Save();
return 0;

static string Describe(GameObject o)
{
	Camera view = o.GetComponent<Camera>();
	return $"{o.name} at {o.transform.position}" + (view == null ? "" : $", camera {(view.enabled ? "on" : "off")}, depth {view.depth}, field of view {view.fieldOfView}");
}
