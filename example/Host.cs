// The Unity player's part: loads the first level, runs frames and passes on the commands typed on
// standard input, then shows the screen as text.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Plays the game from standard input: Main seeds Random from an optional first argument, Start
/// loads level 0 and runs one frame, then each input line goes through Do and the Show summary is
/// printed, until a frame sets Engine.quit or input ends.
/// </summary>
public static class Host {

	public static void Main (string[] args) {
		if (args.Length > 0) UnityEngine.Random.seed = int.Parse (args [0]);
		Start ();
		Console.WriteLine (Show ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Do (line);
			Console.WriteLine (Show ());
		}
	}

	public static void Start () {
		if (Engine.levels.Count == 0) Levels.Register ();
		Engine.Load (0);
		Engine.Frame ();
	}

	public static void Do (string line) {
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "wait":
			// Stops early once a frame sets Engine.quit.
			for (int i = int.Parse (arg); i > 0 && !Engine.quit; i--) Engine.Frame ();
			break;
		case "press":
			// The key is held for exactly one frame, and Key has also put it in Input.down, so
			// GetKeyDown sees it before Frame clears down.
			KeyCode key = Key (arg);
			Input.held.Add (key);
			Engine.Frame ();
			Input.held.Remove (key);
			break;
		case "hold":
			Input.held.Add (Key (arg));
			break;
		case "release":
			Input.held.Remove (Key (arg));
			break;
		case "tilt":
			string[] xy = arg.Split (' ');
			Input.acceleration = new Vector3 (float.Parse (xy [0]), float.Parse (xy [1]), 0);
			break;
		case "point":
		case "click":
			// Only click sets mouseUp, and Frame clears it, so a GUI.Button under the point fires
			// in this frame alone.
			Input.mousePosition = Find (arg);
			Input.mouseUp = words [0] == "click";
			Engine.Frame ();
			break;
		case "type":
			// A typed backslash followed by b becomes a backspace character, which TextField takes
			// as deleting one character.
			Input.inputString = arg.Replace ("\\b", "\b");
			Engine.Frame ();
			break;
		default:
			Console.WriteLine ("unknown command");
			break;
		}
	}

	// a key goes down in the frame that follows
	static KeyCode Key (string name) {
		KeyCode key = (KeyCode)Enum.Parse (typeof (KeyCode), name);
		Input.down.Add (key);
		return key;
	}

	static bool Named (string caption, string name) {
		// Runs of whitespace collapse to one space first, so a caption split over two lines still
		// matches by prefix.
		return Regex.Replace (caption, @"\s+", " ").StartsWith (name);
	}

	// the screen point of the visible button or GUI control named or captioned so
	static Vector3 Find (string name) {
		foreach (TextMesh t in Engine.All<TextMesh> ()) {
			if (t.name != name && !Named (t.text, name)) continue;
			foreach (Camera c in Engine.All<Camera> ()) {
				Vector3 p = c.WorldToScreenPoint (t.transform.position);
				if (p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height) return p;
			}
		}
		foreach (KeyValuePair<Rect, string> d in GUI.drawn) {
			Rect r = d.Key;
			// GUI y runs down from the top, so Rect (100, 200, 80, 40) on the 800-high screen
			// gives (140, 580).
			if (Named (d.Value, name)) return new Vector3 (r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0);
		}
		return Input.mousePosition;
	}

	public static string Show () {
		List<string> texts = Engine.All<TextMesh> ().ConvertAll (t => t.text);
		texts.AddRange (GUI.drawn.ConvertAll (d => d.Value));
		string screen = "level " + Engine.levels [Application.loadedLevel].Key
			+ "\ntexts: " + string.Join (" | ", texts.FindAll (t => t != ""))
			+ "\nads " + (AdvertisementHandler.adsEnabled ? "on" : "off") + (Time.timeScale == 0 ? ", paused" : ", running");
		GameObject ball = GameObject.Find ("Player");
		if (!ball) return screen;
		PlatformController below = Below (ball.transform.position.y);
		List<string> missing = new List<string> ();
		for (int i = 0; below && i < below.cubes.Length; i++) {
			// Each slot that tests false is listed, numbered from 1, so slot 0 shows as Cube1.
			if (!below.cubes [i]) missing.Add ("Cube" + (i + 1));
		}
		return screen + "\nlives " + (LifeManager.instance.lifeCount + 1)
			+ "\nball " + ball.transform.position + ", missing below: " + string.Join (" ", missing);
	}

	// the nearest platform under the height y
	public static PlatformController Below (float y) {
		PlatformController below = null;
		foreach (PlatformController p in Engine.All<PlatformController> ()) {
			float py = p.transform.position.y;
			// Only strictly lower platforms count; of equal heights the first found stays, and
			// null means none is lower.
			if (py < y && (!below || py > below.transform.position.y)) below = p;
		}
		return below;
	}
}
