// The start: a console player that does the engine's part. It builds each scene's objects as the
// engine's inspector would give them, loads `start`, then plays one input a line from standard input.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		Open();
		// Runs until Application.Quit sets Host.quit or standard input ends.
		for (string line; !Host.quit && (line = Console.ReadLine()) != null;) Do(line);
	}

	public static void Open() {
		Host.Reset();
		// Reset empties the kept list, but this static field outlives it, so without clearing it a
		// new Open, as each test makes, would still see the previous game's ad script.
		GoogleMobileAdsDemoScript.instance = null;
		Host.builders["start"] = Menu;
		Host.builders["levels"] = Levels;
		for (int i = 1; i <= 18; i++) {
			// Each lambda needs its own copy, because capturing i would give every builder 19, its
			// value after the loop.
			int n = i;
			Host.builders["lvl" + n] = () => Level(n);
		}
		Host.Load("start");
	}

	public static void Do(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length > 0 ? w[0] : "") {
			// Takes an object name and a method name, e.g. click menu levels calls levels on each
			// script of menu, then runs one frame.
			case "click": GameObject.Find(w[1])?.SendMessage(w[2]); Host.Frame(); break;
			// Frame clears the keys at its end, so the key is held for that one frame only.
			case "key": Host.keys.Add(Enum.Parse<KeyCode>(w[1])); Host.Frame(); break;
			case "touch": Host.mouse = Point(w); Host.down = true; Host.Frame(); break;
			case "drag": Drag(Point(w)); break;
			case "release": Host.down = false; Host.up = true; Host.Frame(); break;
			// Runs frames of Host.step (1/30 s) until their total reaches the given seconds, so
			// wait 1 is about 30 frames.
			case "wait": for (float t = 0; t < float.Parse(w[1]); t += Host.step) Host.Frame(); break;
			case "show": Show(); break;
		}
	}

	static Vector3 Point(string[] w) => new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);

	static void Drag(Vector3 to) {
		while (Host.mouse != to) {
			var left = Vector3.Distance(to, Host.mouse);
			// Moves 0.1 units a frame and snaps to the target once within 0.1, so the exact !=
			// test ends; going from (0,0) to (1,0) takes about ten frames.
			Host.mouse = left <= 0.1f ? to : Host.mouse + (to - Host.mouse) * (0.1f / left);
			Host.Frame();
		}
	}

	static void Show() {
		foreach (var o in GameObject.Active())
			Console.WriteLine($"{o.name} {o.tag} {o.transform.position} {o.transform.localScale} {o.GetComponent<SpriteRenderer>()?.color}");
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged") {
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Admob() {
		// Taking the object out of the scene before the script is added means Add skips Joined, so
		// its Awake waits for a clone.
		var prefab = Host.Prefab(new GameObject("admob") { tag = "Plugin" });
		prefab.AddComponent<GoogleMobileAdsDemoScript>();
		return prefab;
	}

	static void Menu() {
		var menu = new GameObject("menu").AddComponent<Navigation_mainmenu>();
		menu.splash = Clip("splash");
		menu.admobPrefab = Admob();
		Make("play", 0, 0);
		Make("more", -3, -3);
		Make("review", 3, -3);
		Make("jolly", -3, 3, "btns");
		Make("hand", 0, 3, "btns");
		Make("abc", 3, 3, "btns");
	}

	static void Levels() {
		// Six columns by three rows: i = 7 (lvl8) gives x = 1*2-5 = -3 and y = 2-1*2 = 0.
		for (int i = 0; i < 18; i++) Button("lvl" + (i + 1), i % 6 * 2 - 5, 2 - i / 6 * 2);
		Utility();
	}

	static navigation_levels Button(string name, float x, float y) {
		var button = Make(name, x, y).AddComponent<navigation_levels>();
		button.splash = Clip("splash");
		return button;
	}

	static void Utility() => new GameObject("utility").AddComponent<UtilityManager>().pluginPrefab = Admob();

	static void Level(int n) {
		Make("Panel", -6, 0);
		for (int i = 1; i <= 3; i++) {
			var piece = Make("p" + i, 0, 4 - 2 * i, "Cartton");
			piece.AddComponent<Collider>();
			piece.AddComponent<SpriteRenderer>();
			piece.AddComponent<scalar_cart>();
		}
		// Outlines stand at x 3 in another order than the pieces: p1's is at y -2 and p2's at 2.
		Outline("target_p1", -2);
		Outline("target_p2", 2);
		Outline("target_p3", 0);
		var game = Make("game", 0, 0);
		game.AddComponent<AudioSource>().clip = Clip("match");
		var play = game.AddComponent<move>();
		play.splash = Clip("splash");
		play.welldone = Clip("welldone");
		play.nextlevel = Clip("nextlevel");
		play.ballon = Host.Prefab(Make("ballon", 0, 0, "ballon"));
		play.ballon.AddComponent<SpriteRenderer>();
		play.ballon.AddComponent<Collider>();
		play.ballon.AddComponent<ballon_pop>();
		play.effect = Effect("effect");
		play.effect1 = Effect("effect1");
		var next = Button("lvl" + (n + 1), -16, -4).gameObject;
		next.tag = "next";
		next.AddComponent<next_script>();
		Utility();
	}

	static void Outline(string name, float y) {
		var outline = Make(name, 3, y, "Cartton");
		outline.AddComponent<Collider>();
		outline.AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
	}

	static GameObject Effect(string name) {
		var effect = Host.Prefab(new GameObject(name));
		effect.AddComponent<ParticleSystem>();
		effect.AddComponent<Auto_destroy>();
		return effect;
	}
}
