// The engine's part that the scene files and the inspector hold: the build list, and the objects of
// each scene with their public fields wired. Art is missing: the skins are blank placeholder styles.
using System.Linq;
using UnityEngine;

public static class Scenes {

	public static void Boot() {
		Screen.SetResolution(1000, 600, false);
		Engine.AddScene("MainMenu", () => new GameObject("MainMenu").AddComponent<MainMenu>());
		Engine.AddScene("SinglePlayerMenu", Menu<LevelMenu>);
		for (int i = 0; i < 4; i++)
			for (int o = 0; o < 5; o++)
				Engine.AddScene("world_" + i + "_level_" + o, Level);

		var audio = new GameObject("AudioManager");
		var audioManager = audio.AddComponent<AudioManager>();
		audioManager.music = audio.AddComponent<AudioSource>();
		audioManager.button_1 = audio.AddComponent<AudioSource>();
		audioManager.button_2 = audio.AddComponent<AudioSource>();
		audioManager.sweetie = audio.AddComponent<AudioSource>();
		audioManager.hit = audio.AddComponent<AudioSource>();
		audioManager.wind = audio.AddComponent<AudioSource>();
		audioManager.death = audio.AddComponent<AudioSource>();
		audioManager.music.Play();
	}

	// The level-select screen; T is LevelMenu or WorldSelector, which have the same fields.
	public static void Menu<T>() where T : MonoBehaviour, new() {
		dynamic menu = new GameObject("LevelMenu").AddComponent<T>();
		menu.dia = Background("dia", 1);
		menu.tarde = Background("tarde", 0);
		menu.noche = Background("noche", 0);
		menu.candy = Background("candy", 0);
		menu.estilo = Skin();
		menu.curva = Curve();
		menu.loadingBackground = new GameObject("LoadingBackground");
	}

	public static void Level() {
		var player = new GameObject("Player");
		player.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 100);
		player.AddComponent<Collider>();
		var level = player.AddComponent<LevelManag>();

		var camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 2, -10);
		camera.AddComponent<Rigidbody>();
		level.gameCamera = camera.AddComponent<Camera>();
		level.deadPoint = camera.AddComponent<CameraMove>().deadPoint = new GameObject("DeadPoint").transform;
		level.finishPoint = new GameObject("FinishPoint").transform;
		level.gameSkin = Skin();
		level.curva = Curve();

		for (int k = 0; k < 40; k++) {
			var cloud = new GameObject("Cloud " + k);
			cloud.tag = "sweetcloud";
			cloud.AddComponent<Collider>().isTrigger = true;
		}
		new GameObject("Obstacle").AddComponent<Collider>();
	}

	static GUITexture Background(string name, float alpha) {
		var background = new GameObject(name).AddComponent<GUITexture>();
		background.color = new Color(1, 1, 1, alpha);
		return background;
	}

	// customStyles 0..38 by index, then the styles the scripts ask for by name.
	static GUISkin Skin() {
		var styles = Enumerable.Range(0, 39).Select(i => new GUIStyle { name = "custom " + i })
			.Concat(new[] { "Candado", "SweetieIcon", "HitIcon" }.Select(name => new GUIStyle { name = name }));
		return new GUISkin { label = new GUIStyle { name = "label" }, button = new GUIStyle { name = "button" }, customStyles = styles.ToArray() };
	}

	static AnimationCurve Curve() {
		return new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
	}

	// What the last GUI pass drew of this kind in this style, in drawing order.
	public static Drawn[] Seen(string kind, GUIStyle style) {
		return Engine.drawn.Where(d => d.kind == kind && d.style == style).ToArray();
	}

	// Clicks the middle of the first button drawn in this style and runs the frame that answers it.
	public static void ClickOn(GUIStyle style) {
		var rect = Seen("Button", style)[0].rect;
		Engine.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
		Engine.Frame();
	}

	public static void Frames(int count) {
		for (int n = 0; n < count; n++)
			Engine.Frame();
	}

}
