/*
 * Plays FallDown through Host commands and the Game helpers and checks ball motion, scoring,
 * camera descent, platform creation and removal, pickups, cube opacity, lives and the move to the
 * records screen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests {

	static void Play () {
		Game.Start ();
		Host.Do ("click Play");
		Host.Do ("wait 10");
	}

	[Fact]
	public void TiltRollsTheBallOverTheCubesAndItDropsThroughTheHole () {
		Play ();
		Assert.Equal (1, Game.Ball.position.y, 3);
		Host.Do ("tilt 0.5 -0.5");
		Host.Do ("wait 2");
		// A tilt of 0.5 held for 2 frames moves the ball 0.6 on each axis, with negative tilt
		// giving negative z.
		Assert.Equal (0.6f, Game.Ball.position.x, 3);
		Assert.Equal (-0.6f, Game.Ball.position.z, 3);
		Game.Drop ();
		// Dropping through the hole lands the ball 30 lower, from y 1 to y -29.
		Assert.Equal (-29, Game.Ball.position.y, 3);
	}

	[Fact]
	public void PassingTheCameraMovementControllerSinksTheCameraAndSpaceDoublesTheScoreRate () {
		Play ();
		Host.Do ("wait 50");
		Assert.Equal (-12, Camera.main.transform.position.y);
		Game.Drop ();
		float y = Camera.main.transform.position.y, score = ScoreManager.currentScore;
		Host.Do ("wait 20");
		float slow = ScoreManager.currentScore - score;
		Assert.True (Camera.main.transform.position.y < y);
		Assert.True (CameraController.instance.camDecreaseRate > 3);
		Assert.Contains ("Score : " + Mathf.FloorToInt (ScoreManager.currentScore), Host.Show ());
		Host.Do ("hold Space");
		Host.Do ("wait 20");
		Assert.Equal (2 * slow, ScoreManager.currentScore - score - slow, 1);
	}

	[Fact]
	public void LandingCountsTheFloorAddsTheNextPlatformAndScoresIt () {
		Play ();
		PlatformManager pm = PlatformManager.instance;
		// Setting the counts to 9 and 5 makes this landing floor 10, the one that shows the +100
		// bonus.
		pm.triggeredPlatformCount = 9;
		pm.createdPlatformCount = 5;
		Game.Drop ();
		Assert.Contains ("Floor 10 | +100", Host.Show ());
		Assert.Equal ("animBonus", ScoreManager.instance.bonusText.animation.played);
		// The range allows for the bonus plus the score gained while falling.
		Assert.InRange (ScoreManager.currentScore, 121, 130);
		PlatformController next = pm.platformList [2].GetComponent<PlatformController> ();
		Assert.Equal (-59.5f, next.transform.position.y);
		Assert.Equal (24, next.transform.childCount);
		Assert.Equal (Levels.colors [1], next.cubes.First (c => c).renderer.material.color);
		Assert.Equal (20, pm.platformPoint);
		Assert.Equal (new Vector3 (0, -29, 0), PlayerController.instance.respawnPoint);
		Assert.Equal (-30, CameraController.instance.camTarget.position.y);
		// The platform the ball left is faded to white at alpha 0.1.
		Assert.Equal (new Color (1, 1, 1, 0.1f), pm.platformList [0].GetComponent<PlatformController> ().cubes [0].renderer.material.color);
		GameObject first = pm.platformList [0];
		// Lowering the limit to 2 makes the oldest platform go on the next frame, and the
		// destroyed object then tests as false.
		pm.maxPlatforms = 2;
		Host.Do ("wait 1");
		Assert.False (first);
		Assert.Equal (2, pm.platformList.Count);
	}

	[Fact]
	public void PickupsScoreWhenRolledIntoAndGoWhenLeftAboveTheView () {
		Game.Start ();
		// An interval of 0 lets pickups spawn at every chance, so some appear within 60 frames.
		PickupManager.instance.generatePickupInterval = 0;
		Host.Do ("click Play");
		Host.Do ("wait 60");
		List<PickupController> pickups = Engine.All<PickupController> ();
		Assert.InRange (pickups.Count, 1, 5);
		// Distinct positions show that no two pickups share a spot.
		Assert.Equal (pickups.Count, pickups.Select (p => p.transform.position).Distinct ().Count ());
		Game.Drop ();
		float score = ScoreManager.currentScore;
		Game.Roll (pickups [0].transform.position.x, pickups [0].transform.position.z);
		Assert.False (pickups [0]);
		Assert.InRange (ScoreManager.currentScore - score, 20, 25);
		Assert.Equal ("animGrowth", ScoreManager.instance.scoreText.animation.played);
		Assert.Equal (1, GameObject.Find ("PickupSound").GetComponent<AudioSource> ().plays);
		Assert.NotNull (GameObject.Find ("PickupParticle"));
		Game.Drop ();
		Host.Do ("hold Space");
		Host.Do ("wait 40");
		Assert.All (pickups, p => Assert.False (p));
	}

	[Fact]
	public void TheCubeUnderTheBallAloneTurnsOpaque () {
		Play ();
		// Cube13 is the centre cube under the starting ball, so only it shows full alpha.
		Assert.Equal (1, Game.Paint ("Cube13").a);
		Assert.Equal (0.39f, Game.Paint ("Cube14").a);
		// Cube14 is i = 13, at x 2 and z 0, so rolling there moves the opaque cube.
		Game.Roll (2, 0);
		Assert.Equal (1, Game.Paint ("Cube14").a);
		Assert.Equal (0.39f, Game.Paint ("Cube13").a);
	}

	[Fact]
	public void LeavingTheViewOrTouchingItsTopCostsALifeAndRespawnsOnTheLastPlatform () {
		Play ();
		Game.Drop ();
		PlatformController last = Host.Below (Game.Ball.position.y);
		// x 9 is past the platform's edge, since the cubes span x -5 to 5, so the ball falls off.
		Game.Roll (9, 0);
		Host.Do ("wait 10");
		Assert.Equal ("animLifeOff", GameObject.Find ("Life3").animation.played);
		Assert.Equal (1, GameObject.Find ("DeathSound").GetComponent<AudioSource> ().plays);
		Assert.False (PlayerController.canPlayerMove || CameraController.instance.isCameraReady);
		Host.Do ("wait 50");
		Assert.Null (GameObject.Find ("Life3"));
		// The respawn is on the last platform landed on, at y -29.
		Assert.Equal (new Vector3 (0, -29, 0), Game.Ball.position);
		Assert.Equal (Levels.colors [0], last.cubes [0].renderer.material.color);
		Host.Do ("wait 60");
		Assert.InRange (Camera.main.transform.position.y, -33, -30);
		Assert.True (CameraController.instance.isCameraReady);
		Host.Do ("hold Space");
		Host.Do ("wait 80");
		Assert.Contains ("lives 2", Host.Show ());
		Assert.Equal ("animLifeOff", GameObject.Find ("Life2").animation.played);
	}

	[Fact]
	public void LosingTheLastLifeOpensTheHighscoresWithTheGamesScore () {
		Play ();
		Host.Do ("press Escape");
		Host.Do ("click Resume");
		Game.Drop ();
		// Each roll off the edge costs a life, and 150 frames give time for the respawn between
		// tries.
		for (int i = 0; i < 3; i++) {
			Game.Roll (9, 0);
			Host.Do ("wait 150");
		}
		Assert.Equal ("Play", GameManager.instance.buttonPlayText.text);
		Assert.Equal (1, Application.loadedLevel);
		Host.Do ("wait 1");
		// The records screen shows the game's score rounded to a whole number.
		Assert.Contains ("Submit Score   " + Mathf.RoundToInt (ScoreManager.currentScore), Host.Show ());
		Assert.True (ScoreManager.currentScore > 20);
	}
}
