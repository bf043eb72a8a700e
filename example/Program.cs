// The start: boots the engine stand-in, plays world 0 level 0 through and prints what the scripts
// computed, read from their state or from what the GUI drew.
using System;
using System.Linq;
using UnityEngine;

// Application.LoadLevel only records the request, and the Frame that follows builds the scene at
// its end.
Scenes.Boot();
Application.LoadLevel("MainMenu");
Engine.Frame();
Console.WriteLine("scene: " + Application.loadedLevelName);

Application.LoadLevel("SinglePlayerMenu");
// The first frame applies the load and the second runs the new menu's Start and its first OnGUI,
// so its buttons exist for ClickOn to find.
Scenes.Frames(2);
Console.WriteLine("scene: " + Application.loadedLevelName);
var menu = GameObject.Find("LevelMenu").GetComponent<LevelMenu>();
// ClickOn's own frame answers the click and applies the load at its end, so the name printed next
// is already the level's.
Scenes.ClickOn(menu.estilo.customStyles[11]);
Console.WriteLine("scene: " + Application.loadedLevelName);

var player = GameObject.Find("Player");
var level = player.GetComponent<LevelManag>();
// Clouds are triggers, so each Touch reaches the player's scripts at once as OnTriggerEnter; the
// Obstacle is not a trigger and arrives as OnCollisionEnter.
for (int k = 0; k < 13; k++) {
	Scenes.Frames(10);
	Engine.Touch(player, GameObject.Find("Cloud " + k));
}
Engine.Touch(player, GameObject.Find("Obstacle"));
// The drawn list is cleared and refilled in every frame's OnGUI, so one more frame is needed
// before the HUD shows the new score.
Engine.Frame();
Console.WriteLine("HUD score: " + Scenes.Seen("Label", level.gameSkin.label)[0].text);

// At the starting speed of 100 and 0.02 s a frame, the player moves 2 units a frame.
while (player.transform.position.z <= 1000)
	Engine.Frame();
Scenes.Frames(60);
// Labels keep their drawing order, so indices 3, 4 and 5 pick the panel's cloud, hit and score
// texts.
var panel = Scenes.Seen("Label", level.gameSkin.label).Select(label => label.text).ToArray();
Console.WriteLine("finish panel: clouds " + panel[3] + ", hits " + panel[4] + ", score " + panel[5]);
Console.WriteLine("saved world_0_level_0_puntuation: " + PlayerPrefs.GetInt("world_0_level_0_puntuation"));

Scenes.ClickOn(level.gameSkin.customStyles[1]);
Engine.Frame();
Console.WriteLine("scene: " + Application.loadedLevelName);
menu = GameObject.Find("LevelMenu").GetComponent<LevelMenu>();
var slot = Scenes.Seen("Button", menu.estilo.customStyles[11])[0].rect;
// IndexOf gives -1 for styles outside the skin, which the range excludes, so only the star styles
// 31 to 33 drawn on level 0's slot are counted.
int stars = Engine.drawn.Count(d => d.rect.Equals(slot) && Array.IndexOf(menu.estilo.customStyles, d.style) is >= 31 and <= 33);
Console.WriteLine("menu, level 0: score " + Scenes.Seen("Label", menu.estilo.customStyles[38])[0].text + ", stars " + stars);
Console.WriteLine("menu, level 1: " + (Scenes.Seen("Button", menu.estilo.customStyles[12]).Length > 0 ? "open" : "locked"));
