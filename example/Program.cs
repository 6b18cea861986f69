// The host: does the engine's part. It loads the scene named by the first argument, else "Menu",
// plays it with fixed input, and prints what the screen shows.
using System;
using UnityEngine;

const float cap = 600;
int perSecond = (int)MathF.Round(1 / Time.deltaTime);
Scenes.Register();
UnityEngine.Random.InitState(1);
Engine.Load(args.Length > 0 ? args[0] : "Menu");
string shown = null;
bool over = false;
while (Time.time < cap) {
	string level = Application.loadedLevelName;
	bool playing = level.StartsWith("Level");
	if (playing) {
		if (Engine.frame * 4 % perSecond < 4)
			Input.Press(KeyCode.Space);
		Input.SetAxis("Vertical", MathF.Cos(Time.time / 2));
	} else if (level != "Menu") {
		GUI.Press("Go to Main Menu");
		over = true;
	} else if (!over) {
		GUI.Press("Play!");
	}
	Engine.Frame();
	if (level != shown || playing && Engine.frame % perSecond == 0) {
		Console.WriteLine($"{Time.time,6:0.0}s {level}: {string.Join(" | ", GUI.drawn)}");
		shown = level;
	}
	if (over && level == "Menu")
		return;
}
Console.WriteLine($"Stopped at the cap of {cap} seconds of game time.");
