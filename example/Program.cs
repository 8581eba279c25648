// The start: a console host that loads MainGame and plays the host's part (input, contacts, frames) from
// commands read one a line on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using Prime31;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		// When input ends without a quit, quit is still run here; if no command has loaded the
		// level yet, that loads it and runs one frame first, and then the session ends.
		EngineHost.KeepPrefs("playerprefs.json");
		ExampleHost.Begin();
		string line;
		bool running = true;
		while (running && (line = Console.ReadLine()) != null) {
			try {
				running = ExampleHost.Execute(line);
			} catch (ArgumentException e) {
				EngineHost.Print("[Host] " + e.Message);
			} catch (FormatException e) {
				EngineHost.Print("[Host] " + e.Message);
			}
		}
		if (running) {
			ExampleHost.Execute("quit");
		}
		// Prefs are saved once the loop is over, whether the session ended by quit, by the game
		// quitting or by the end of input.
		PlayerPrefs.Save();
	}
}

public static class ExampleHost {

	/// <summary>
	/// The level is loaded on the first command other than screen or seed, so those two can set the
	/// screen size and random seed before MainGame is built.
	/// </summary>
	static bool loaded;

	public static void Begin() {
		loaded = false;
		EngineHost.RegisterLevel("MainGame", MainGameScene.Build);
	}

	// Runs each line of a script; stops at quit or when the game quits.
	public static void Run(string script) {
		// A Windows line ending leaves a trailing '\r' on each line; Words trims it away, so it
		// never shows up in a command.
		foreach (string line in script.Split('\n')) {
			if (!Execute(line)) {
				return;
			}
		}
	}

	// Runs one host command; false once the session is over.
	public static bool Execute(string line) {
		// A blank line gives no words and is skipped, and the session goes on.
		List<string> a = Words(line);
		if (a.Count == 0) {
			return true;
		}
		if (a[0] == "screen") {
			Screen.width = int.Parse(a[1]);
			Screen.height = int.Parse(a[2]);
			return true;
		}
		if (a[0] == "seed") {
			UnityEngine.Random.InitState(int.Parse(a[1]));
			return true;
		}
		// The first real command loads the level and runs one frame before the command itself
		// runs, so the scene's objects exist when it looks them up.
		if (!loaded) {
			loaded = true;
			EngineHost.LoadLevel("MainGame");
			EngineHost.RunFrame();
		}
		switch (a[0]) {
			case "quit":
				return false;
			case "wait":
				// The invariant culture makes "wait 0.5" read as half a second whatever the
				// machine's locale.
				EngineHost.Run(float.Parse(a[1], CultureInfo.InvariantCulture));
				break;
			case "press":
				// A bare "press" keeps the pointer where the last command left it.
				if (a.Count > 1) {
					EngineHost.PointerPosition = Where(a);
				}
				EngineHost.Press();
				EngineHost.RunFrame();
				break;
			case "drag":
				EngineHost.Drag(Where(a));
				EngineHost.RunFrame();
				break;
			case "release":
				EngineHost.Release();
				EngineHost.RunFrame();
				break;
			case "click":
				EngineHost.PointerPosition = Where(a);
				// Press and release each get their own frame, so the game sees the pointer go down
				// in one frame and up in the next.
				EngineHost.Press();
				EngineHost.RunFrame();
				EngineHost.Release();
				EngineHost.RunFrame();
				break;
			case "finger":
				EngineHost.FingerMode = a[1] == "on";
				break;
			case "key":
				EngineHost.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
				EngineHost.RunFrame();
				break;
			case "trigger":
				EngineHost.Trigger(Find(a[1]), Find(a[2]));
				break;
			case "untrigger":
				EngineHost.Untrigger(Find(a[1]), Find(a[2]));
				break;
			case "collide":
				EngineHost.Collide(Find(a[1]), Find(a[2]));
				break;
			case "uncollide":
				EngineHost.Uncollide(Find(a[1]), Find(a[2]));
				break;
			case "answer":
				// False when no alert is open or the open alert has no such button; a frame is run
				// either way.
				if (!EtceteraAndroid.answerAlert(a[1])) {
					EngineHost.Print("[Host] no open alert has the button " + a[1]);
				}
				EngineHost.RunFrame();
				break;
			case "background":
				EngineHost.ApplicationPause(true);
				break;
			case "state":
				PrintState();
				break;
			default:
				EngineHost.Print("[Host] unknown command: " + a[0]);
				break;
		}
		// This is checked after every command, so a quit the game asks for during that command's
		// frames ends the session.
		if (EngineHost.QuitRequested) {
			EngineHost.Print("[Host] the game quit");
			return false;
		}
		return true;
	}

	// An object by name or a/b path, active ones first.
	public static GameObject Find(string name) {
		GameObject found = GameObject.Find(name);
		if (found == null) {
			found = EngineHost.Find(name);
		}
		if (found == null) {
			throw new ArgumentException("no object named " + name);
		}
		return found;
	}

	/// <summary>
	/// "click 100 200" gives the screen point (100, 200, 0); "click Player" projects the Player's
	/// world position through the main camera and drops the depth; "click 100" is read as an object
	/// name.
	/// </summary>
	static Vector3 Where(List<string> a) {
		float x, y;
		if (a.Count > 2 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(a[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			return new Vector3(x, y, 0);
		}
		Vector3 point = Camera.main.WorldToScreenPoint(Find(a[1]).transform.position);
		return new Vector3(point.x, point.y, 0);
	}

	/// <summary>
	/// Splitting on quotes makes the odd-indexed parts quoted text, kept whole. So `press "Setting
	/// Page"` gives ["press", "Setting Page"], and "" gives an empty word.
	/// </summary>
	static List<string> Words(string line) {
		List<string> words = new List<string>();
		string[] parts = line.Trim().Split('"');
		for (int i = 0; i < parts.Length; i++) {
			if (i % 2 == 1) {
				words.Add(parts[i]);
			} else {
				words.AddRange(parts[i].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
			}
		}
		return words;
	}

	static void PrintState() {
		GameMaster master = GameMaster.instance;
		EngineHost.Print("status: " + master.GameStatus + ", score: " + master.CurrentScore + ", high score: " + master.HighestScore
			+ ", coins: " + master.CurrentCoin + ", match coins: " + master.CurrentMatchCoin + ", player at " + Find("Player").transform.position);
		EngineHost.Print("character: " + master.CurrentCharacterInUsed + ", owned: " + string.Join(", ", master.ownedCharacter));
		EngineHost.Print("pages: game over " + Shown("Game Over Page") + ", settings " + Shown("Setting Page") + ", pause " + Shown("Pause Menu")
			+ ", character " + Shown("Character Page") + ", gachapon " + Shown("Gachapon Page"));
		Material backdrop = ChangeThemeController.instance.background_Image.material;
		EngineHost.Print("theme: backdrop " + (backdrop == null ? "none" : backdrop.name) + ", fog " + RenderSettings.fogColor + " "
			+ RenderSettings.fogStartDistance + "-" + RenderSettings.fogEndDistance);
		foreach (string label in new List<string>(EngineHost.Labels)) {
			string text = label.Replace("\n", " / ");
			// Newlines show as " / " and text over 300 characters is cut to its first 300 plus "
			// ...".
			EngineHost.Print("label: " + (text.Length > 300 ? text.Substring(0, 300) + " ..." : text));
		}
	}

	/// <summary>
	/// Reads activeSelf only, so a page whose parent is hidden still prints as shown.
	/// </summary>
	static string Shown(string page) {
		return Find(page).activeSelf ? "shown" : "hidden";
	}
}
