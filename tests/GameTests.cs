// One test a job of the game, driven as the start drives it: the scenes of example/, frames,
// clicks and contacts on the engine stand-in.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// The engine state is static, so each test wipes it and rebuilds the build list; that is also
	/// why parallel runs are turned off.
	/// </summary>
	public GameTests() {
		Engine.Reset();
		Scenes.Boot();
	}

	/// <summary>
	/// The first frame applies the load and the second runs Start and the first OnGUI, so buttons
	/// and labels can be looked up.
	/// </summary>
	static void Load(string scene) {
		Application.LoadLevel(scene);
		Scenes.Frames(2);
	}

	/// <summary>
	/// These look the object up on every use, so they follow scene loads, which replace the Player
	/// and LevelMenu objects.
	/// </summary>
	static AudioManager Audio { get { return GameObject.Find("AudioManager").GetComponent<AudioManager>(); } }
	static LevelManag Level { get { return GameObject.Find("Player").GetComponent<LevelManag>(); } }
	static LevelMenu Menu { get { return GameObject.Find("LevelMenu").GetComponent<LevelMenu>(); } }

	static bool Shown(string kind, GUIStyle style) {
		return Scenes.Seen(kind, style).Length > 0;
	}

	/// <summary>
	/// The extra frame redraws the GUI so the HUD shows the contact's effect.
	/// </summary>
	static void Touch(string other) {
		Engine.Touch(GameObject.Find("Player"), GameObject.Find(other));
		Engine.Frame();
	}

	static string Hud() {
		return Scenes.Seen("Label", Level.gameSkin.label)[0].text;
	}

	// Slower than the camera, so it drops behind the dead point.
	static LevelManag Die() {
		var level = Level;
		// At 0.02 s a frame, 30 frames move the player 30 units while a camera at the starting
		// speed of 100 moves 60.
		level.rigidbody.velocity = new Vector3(0, 0, 50);
		Scenes.Frames(30);
		return level;
	}

	static LevelManag Finish() {
		var level = Level;
		// From 995 at 2 units a frame the player passes 1000 within three frames; the remaining
		// frames let the finish tally run out.
		level.transform.position = new Vector3(0, 0, 995);
		Scenes.Frames(80);
		return level;
	}

	[Fact]
	public void AudioManagerSurvivesSceneLoads() {
		Load("MainMenu");
		Load("SinglePlayerMenu");

		// Boot started the music once; it still plays only if the AudioManager object outlived
		// both loads.
		Assert.True(Audio.music.isPlaying);
	}

	[Fact]
	public void CameraKeepsThePlayersStartingSpeedAndItsOwnXY() {
		Load("world_0_level_0");
		var camera = GameObject.Find("Main Camera").GetComponent<Rigidbody>();
		camera.velocity = new Vector3(3, 1, 0);
		Level.rigidbody.velocity = new Vector3(0, 0, 150);
		Scenes.Frames(5);

		// The camera keeps its own x and y velocity, and its z takes the player's starting 100,
		// not the 150 set later.
		Assert.Equal(new Vector3(3, 1, 100), camera.velocity);
	}

	[Fact]
	public void CloudsAndHitsMakeTheHudScore() {
		Load("world_0_level_0");
		Assert.False(Audio.music.isPlaying);
		Assert.True(Audio.wind.isPlaying);

		Touch("Cloud 0");
		Assert.True(Audio.sweetie.isPlaying);
		Assert.Equal("250", Hud());

		GameObject.Find("Cloud 1").tag = "Untagged";
		Touch("Cloud 1");
		Assert.Equal("250", Hud());

		Touch("Obstacle");
		Touch("Obstacle");
		Assert.True(Audio.hit.isPlaying);
		// Starting from 250, two hits bring the score to -150, so each hit costs 200; the HUD then
		// shows 0, not the negative field.
		Assert.Equal(-150, Level.puntuation);
		Assert.Equal("0", Hud());
	}

	[Fact]
	public void FallingBehindTheCameraKillsThePlayer() {
		Load("world_0_level_0");
		var level = Die();
		float z = level.transform.position.z;
		Assert.True(Audio.death.isPlaying);
		Assert.False(Audio.wind.isPlaying);

		Audio.death.Stop();
		Scenes.Frames(5);
		// Once dead, the player no longer moves and the death sound is not started again.
		Assert.Equal(z, level.transform.position.z);
		Assert.False(Audio.death.isPlaying);

		Scenes.ClickOn(level.gameSkin.button);
		Assert.Equal("world_0_level_0", Application.loadedLevelName);
		// The reload builds a fresh Player, so the found LevelManag is a new instance.
		Assert.NotSame(level, Level);

		// This frame runs the rebuilt scene's Start before Die changes the player's speed.
		Engine.Frame();
		level = Die();
		Scenes.ClickOn(level.gameSkin.customStyles[1]);
		Assert.Equal("SinglePlayerMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PassingTheFinishTalliesAndSavesTheBestScore() {
		// A higher earlier best must survive a finish that scores only 250.
		PlayerPrefs.SetInt("world_0_level_0_puntuation", 5000);
		Load("world_0_level_0");
		Touch("Cloud 0");
		var level = Level;
		level.transform.position = new Vector3(0, 0, 999);
		Scenes.Frames(3);
		// Three frames after passing the line, the tally is still counting toward 250.
		Assert.InRange(level.countPuntuation, 1, 249);

		Scenes.Frames(60);
		Assert.Equal(250, level.countPuntuation);
		// One cloud of the 40 that Scenes.Level makes.
		Assert.Contains(Scenes.Seen("Label", level.gameSkin.label), label => label.text == "1/40");
		Assert.False(Audio.wind.isPlaying);
		Touch("Obstacle");
		// Contacts after the finish add no hits.
		Assert.Equal(0, level.hits);
		Assert.Equal(250, PlayerPrefs.GetInt("lastPuntuation"));
		Assert.Equal(5000, PlayerPrefs.GetInt("world_0_level_0_puntuation"));

		Scenes.ClickOn(level.gameSkin.customStyles[2]);
		// Build-list index 3 is world_0_level_1: MainMenu 0, SinglePlayerMenu 1, world_0_level_0
		// 2.
		Assert.Equal(3, Application.loadedLevel);
		Engine.Frame();
		Touch("Cloud 0");
		Finish();
		// That level had no saved best (GetInt gives 0), so this first score of 250 is stored.
		Assert.Equal(250, PlayerPrefs.GetInt("world_0_level_1_puntuation"));
	}

	[Fact]
	public void PauseStopsTheWorldAndSwapsRestartForExit() {
		Load("world_0_level_0");
		var level = Level;
		var skin = level.gameSkin;
		Assert.True(Shown("Button", skin.customStyles[5]));
		Assert.False(Shown("Button", skin.customStyles[1]));

		Scenes.ClickOn(skin.customStyles[6]);
		// The pause click is answered in ClickOn's frame; from this frame on, timeScale 0 stops
		// FixedUpdate and all movement.
		Engine.Frame();
		float z = level.transform.position.z;
		Scenes.Frames(5);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(z, level.transform.position.z);
		Assert.False(Shown("Button", skin.customStyles[5]));

		Scenes.ClickOn(skin.customStyles[1]);
		Assert.Equal("SinglePlayerMenu", Application.loadedLevelName);
		// Leaving through the exit button sets timeScale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelMenuArrowsSlideBetweenFourWorlds() {
		Load("SinglePlayerMenu");
		var menu = Menu;
		Assert.False(Shown("Button", menu.estilo.customStyles[7]));

		Scenes.ClickOn(menu.estilo.customStyles[8]);
		Scenes.Frames(60);
		Assert.Equal(1, menu.currentWorld);
		// Each world shifts the list by the 1000-pixel screen width: 100 - 1000 × 1 = -900, and
		// world 3 gives -2900.
		Assert.Equal(-900, menu.listPosition);
		Assert.Equal(1, menu.tarde.color.a);
		// The backgrounds cross-fade: the new world's alpha reaches 1 and the old one's reaches 0.
		Assert.Equal(0, menu.dia.color.a);

		Scenes.ClickOn(menu.estilo.customStyles[7]);
		Scenes.Frames(60);
		Assert.Equal(100, menu.listPosition);
		Assert.Equal(1, menu.dia.color.a);
		Assert.Equal(0, menu.tarde.color.a);

		for (int world = 1; world <= 3; world++) {
			Scenes.ClickOn(menu.estilo.customStyles[8]);
			Scenes.Frames(60);
		}
		Assert.Equal(-2900, menu.listPosition);
		Assert.Equal(1, menu.candy.color.a);
		Assert.False(Shown("Button", menu.estilo.customStyles[8]));

		// Level buttons start at style 11 with five per world, so world 3 level 0 is 11 + 3 × 5 =
		// 26.
		Scenes.ClickOn(menu.estilo.customStyles[26]);
		Assert.Equal("world_3_level_0", Application.loadedLevelName);
		Assert.True(menu.loadingBackground.activeSelf);
		Assert.False(menu.enabled);
	}

	[Fact]
	public void LevelMenuOpensALevelWhenThePreviousHas3000() {
		Load("SinglePlayerMenu");
		var estilo = Menu.estilo;
		var locked = Scenes.Seen("Label", estilo.customStyles[12])[0].rect;
		// A locked level is drawn as a Label in its slot style, with the padlock label on the same
		// rect, so clicking it loads nothing.
		Assert.Contains(Scenes.Seen("Label", estilo.GetStyle("Candado")), label => label.rect.Equals(locked));
		Engine.Click(locked.x + 1, locked.y + 1);
		Scenes.Frames(2);
		Assert.Equal("SinglePlayerMenu", Application.loadedLevelName);

		// 6000 on level 0 opens level 1 and earns two of the three stars, while level 2 (style 13)
		// stays locked.
		PlayerPrefs.SetInt("world_0_level_0_puntuation", 6000);
		Engine.Frame();
		var slot = Scenes.Seen("Button", estilo.customStyles[11])[0].rect;
		var stars = new[] { 31, 32, 33 }.Select(star => Scenes.Seen("Label", estilo.customStyles[star]).Any(label => label.rect.Equals(slot)));
		Assert.Equal(new[] { true, true, false }, stars);
		Assert.Equal("6000", Scenes.Seen("Label", estilo.customStyles[38])[0].text);
		Assert.False(Shown("Button", estilo.customStyles[13]));

		Scenes.ClickOn(estilo.customStyles[12]);
		Assert.Equal("world_0_level_1", Application.loadedLevelName);
		Load("SinglePlayerMenu");
		Scenes.ClickOn(Menu.estilo.customStyles[6]);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WorldSelectorStopsAtItsThirdWorldAndLoadsALevel() {
		// Boot does not register WorldSelector, so it goes to the end of the build list here.
		Engine.AddScene("WorldSelector", Scenes.Menu<WorldSelector>);
		Load("WorldSelector");
		var selector = GameObject.Find("LevelMenu").GetComponent<WorldSelector>();

		for (int world = 1; world <= 2; world++) {
			Scenes.ClickOn(selector.estilo.customStyles[8]);
			Scenes.Frames(60);
		}
		Assert.Equal(2, selector.currentWorld);
		Assert.False(Shown("Button", selector.estilo.customStyles[8]));

		// Style 21 is 11 + 2 × 5, the first level of world 2.
		Scenes.ClickOn(selector.estilo.customStyles[21]);
		Assert.Equal("world_2_level_0", Application.loadedLevelName);
	}

}
