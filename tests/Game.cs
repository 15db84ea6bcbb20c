using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// starts the game as the host does, with the statics a new run has
static class Game {

	public static void Start (int seed = 1) {
		Random.seed = seed;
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
}
