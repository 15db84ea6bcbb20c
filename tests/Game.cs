using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// starts the game as the host does, with the statics a new run has
static class Game {

	/// <summary>
	/// Statics outlive a test, so each one is reset before the host starts; tests run one at a time
	/// for the same reason.
	/// </summary>
	public static void Start (int seed = 1) {
		UnityEngine.Random.seed = seed;
		Time.timeScale = 1;
		Engine.quit = false;
		Input.held.Clear ();
		Input.acceleration = Vector3.zero;
		ScoreManager.currentScore = 0;
		PlayerController.canPlayerMove = false;
		Host.Start ();
	}

	public static Transform Ball { get { return GameObject.Find ("Player").transform; } }

	public static Color Paint (string name) {
		return GameObject.Find (name).renderer.material.color;
	}

	// tilts the phone a frame at a time to bring the ball over (x, z)
	public static void Roll (float x, float z) {
		for (int i = 0; i < 30; i++) {
			Host.Do (string.Format ("tilt {0} {1}", Tilt (x - Ball.position.x), Tilt (z - Ball.position.z)));
			Host.Do ("wait 1");
		}
		Host.Do ("tilt 0 0");
	}

	/// <summary>
	/// At 0.6 units away or more this gives full tilt, and nearer it is proportional: 0.3 off gives
	/// 0.5.
	/// </summary>
	static float Tilt (float d) {
		return Math.Clamp (d / 0.6f, -1, 1);
	}

	// once the view holds the next platform, rolls the ball into the hole and lets it land
	public static void Drop () {
		PlatformController p = Host.Below (Ball.position.y);
		Host.Do ("hold Space");
		while (CameraController.instance.isCameraReady && Camera.main.transform.position.y > p.transform.position.y - 8) {
			Host.Do ("wait 1");
		}
		Host.Do ("release Space");
		// A removed cube tests false, so the first gap in the array is the hole.
		int hole = Array.FindIndex (p.cubes, c => !c);
		Roll (hole % 5 * 2 - 4, hole / 5 * 2 - 4);
		Host.Do ("wait 40");
	}
}
