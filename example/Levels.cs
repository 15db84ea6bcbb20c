// The game's two levels, built in code from the scripts' own classes in place of Unity's scenes.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The first entry in colors paints the first platform, the tests expect the next platform in
/// colors[1], and PlatformManager receives the whole array. Every entry has alpha 0.39, so cubes
/// stay see-through until a test finds one at alpha 1.
/// </summary>
public static class Levels {

	public static Color[] colors = {
		new Color (0.9f, 0.3f, 0.3f, 0.39f),
		new Color (0.3f, 0.8f, 0.4f, 0.39f),
		new Color (0.3f, 0.5f, 0.9f, 0.39f),
		new Color (0.9f, 0.8f, 0.2f, 0.39f)
	};

	/// <summary>
	/// FallDown is added before Highscores, and the records tests expect Application.loadedLevel to
	/// be 1 once the records screen is open.
	/// </summary>
	public static void Register () {
		Engine.levels.Add (new KeyValuePair<string, Action> ("FallDown", FallDown));
		Engine.levels.Add (new KeyValuePair<string, Action> ("Highscores", Highscores));
	}

	/// <summary>
	/// The position is set before the parent, so x, y and z are given as world coordinates. A null
	/// parent leaves the object at the root.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, Transform parent = null) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, z);
		go.transform.parent = parent;
		return go;
	}

	static Renderer Paint (GameObject go, Color color) {
		Renderer r = go.AddComponent<Renderer> ();
		r.material = new Material (Shader.Find ("Diffuse"));
		r.material.color = color;
		return r;
	}

	static void Box (GameObject go, bool isTrigger, Vector3 size, Vector3 center) {
		BoxCollider b = go.AddComponent<BoxCollider> ();
		b.isTrigger = isTrigger;
		b.size = size;
		b.center = center;
	}

	static Camera View (string name, float x, float y, float size) {
		Camera c = Make (name, x, y, -10).AddComponent<Camera> ();
		c.orthographicSize = size;
		// The cast keeps the division from being done on integers: 800 by 600 gives 1.333 rather
		// than 1.
		c.aspect = (float)Screen.width / Screen.height;
		return c;
	}

	static T Add<T> (string name, float x, float y, Transform parent = null) where T : Component, new () {
		return Make (name, x, y, 0, parent).AddComponent<T> ();
	}

	static void Clip (GameObject go, string name, float length) {
		go.AddComponent<Animation> ().clip = new AnimationClip { name = name, length = length };
	}

	// a 5x5 grid of 2x1x2 cubes, each solid with a trigger above it, and a trigger over the whole top
	static GameObject Platform () {
		GameObject p = Make ("Platform", 0, 0, 0);
		Paint (p, colors [0]);
		Box (p, true, new Vector3 (10, 1.5f, 10), new Vector3 (0, 1.25f, 0));
		p.AddComponent<PlatformController> ();
		for (int i = 0; i < 25; i++) {
			// i % 5 picks the column and i / 5 the row, each spaced 2 apart and centred on 0. For
			// example, i = 12 gives x 0 and z 0, named Cube13, which is the cube the ball starts
			// over.
			GameObject cube = Make ("Cube" + (i + 1), i % 5 * 2 - 4, 0, i / 5 * 2 - 4, p.transform);
			cube.transform.localScale = new Vector3 (2, 1, 2);
			Paint (cube, colors [0]);
			Box (cube, false, Vector3.one, Vector3.zero);
			// The trigger is centred one local unit up, so it sits over the solid box rather than
			// inside it.
			Box (cube, true, Vector3.one, Vector3.up);
			cube.AddComponent<CubeColorController> ();
		}
		return p;
	}

	static TextMesh Text (string name, string text, float y, Transform parent = null) {
		// x = 1000 puts every label and button in front of the UI camera, away from the shaft at x
		// = 0.
		TextMesh t = Add<TextMesh> (name, 1000, y, parent);
		t.text = text;
		return t;
	}

	/// <summary>
	/// The renderer is returned so InputManager can recolour the button. The solid box makes the
	/// scaled label something that can be hit.
	/// </summary>
	static Renderer Button (string name, string text, float y, Transform parent) {
		GameObject b = Text (name, text, y, parent).gameObject;
		b.transform.localScale = new Vector3 (6, 2, 1);
		Box (b, false, Vector3.one, Vector3.zero);
		return Paint (b, Color.white);
	}

	static void FallDown () {
		// the shaft: the camera sees this platform and the next one, 30 below
		Camera main = View ("Main Camera", 0, -12, 24);
		main.gameObject.tag = "MainCamera";
		CameraController cc = main.gameObject.AddComponent<CameraController> ();
		cc.camTarget = Make ("CameraTarget", 0, -12, -10).transform;
		// The point is created at world height 11, just under the view's top edge at 12, and is
		// parented to the camera.
		GameObject respawn = Make ("RespawnPoint", 0, 11, 0, main.transform);
		Box (respawn, true, new Vector3 (40, 2, 40), Vector3.zero);
		respawn.AddComponent<RespawnController> ();

		GameObject player = Make ("Player", 0, 3, 0);
		player.AddComponent<CharacterController> ();
		Paint (player, Color.white);
		player.AddComponent<PlayerController> ();
		player.AddComponent<VisibilityController> ();
		// This trigger sits at y -2, below the first platform's cubes.
		Box (Make ("CameraMovementController", 0, -2, 0), true, new Vector3 (10, 1, 10), Vector3.zero);

		// the menu and the labels, far from the shaft
		Camera ui = View ("UI Camera", 1000, 0, 10);
		GameObject buttons = Make ("Buttons", 1000, 0, 0);
		Renderer play = Button ("ButtonPlay", "Play", 3, buttons.transform);
		Renderer record = Button ("ButtonRecord", "Records", 0, buttons.transform);
		Renderer quit = Button ("ButtonQuit", "Quit", -3, buttons.transform);
		// The background is at z 5, behind the buttons at z 0 as seen from the UI camera at z -10.
		GameObject bg = Make ("MenuBackground", 1000, 0, 5);
		bg.transform.localScale = new Vector3 (12, 20, 1);

		GameObject managers = Make ("Managers", 0, 0, 0);
		GameManager gm = managers.AddComponent<GameManager> ();
		gm.playerT = player.transform;
		gm.menuBG = Paint (bg, Color.white);
		InputManager im = managers.AddComponent<InputManager> ();
		im.uICamera = ui;
		im.buttonPlay = play;
		im.ButtonRecord = record;
		im.buttonQuit = quit;
		ScoreManager sm = managers.AddComponent<ScoreManager> ();
		sm.scoreText = Text ("ScoreLabel", "Score : 0", 9);
		Clip (sm.scoreText.gameObject, "animGrowth", 0.5f);
		sm.platformCountText = Text ("FloorLabel", "Floor 0", 8);
		sm.bonusText = Text ("BonusLabel", "", 7);
		Clip (sm.bonusText.gameObject, "animBonus", 0.5f);

		PlatformManager pm = managers.AddComponent<PlatformManager> ();
		pm.platformColorArray = colors;
		pm.platformPoint = 10;
		pm.maxPlatforms = 4;
		// Platform runs twice: the first copy is the live floor at the origin, and the second
		// becomes the template handed to Engine.Prefab.
		pm.platformList.Add (Platform ());
		pm.platformPrefab = Platform ();
		Engine.Prefab (pm.platformPrefab);
		PickupManager pk = managers.AddComponent<PickupManager> ();
		pk.pickupPrefab = Make ("Pickup", 0, 1, 0);
		Paint (pk.pickupPrefab, Color.white);
		Box (pk.pickupPrefab, true, Vector3.one, Vector3.zero);
		pk.pickupPrefab.AddComponent<PickupController> ().pickupParticleGO = Make ("PickupParticle", 0, 0, 0);
		Engine.Prefab (pk.pickupPrefab);
		Engine.Prefab (pk.pickupPrefab.GetComponent<PickupController> ().pickupParticleGO);

		LifeManager lm = Add<LifeManager> ("LifeManager", 1000, -8);
		lm.lifeCount = 2;
		lm.lifeIndicators = new Animation [3]; // filled in Awake from Life1..Life3
		for (int i = 1; i <= 3; i++) {
			// The three markers sit at x 1001 to 1003 under the UI camera, each holding an
			// animLifeOff clip.
			Clip (Make ("Life" + i, 1000 + i, -8, 0, lm.transform), "animLifeOff", 1);
		}
		// Both sources are found by name in the tests, which count their plays.
		Add<AudioSource> ("DeathSound", 0, 0);
		Add<AudioSource> ("PickupSound", 0, 0);
	}

	static void Highscores () {
		// Without DREAMLO_URL the base falls back to local port 8080. The tests set it through
		// Serve.
		string url = Environment.GetEnvironmentVariable ("DREAMLO_URL") ?? "http://localhost:8080";
		highScores h = Add<highScores> ("HighScores", 0, 0);
		h.PRIVATEURL = url + "/lb/private";
		h.PUBLICURL = url + "/lb/public";
		h.gameObject.AddComponent<disableads> ();
	}
}
