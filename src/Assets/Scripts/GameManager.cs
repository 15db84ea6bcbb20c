/*
 * Holds menu, pause, game-over and respawn state as a scene singleton. Showing the menu tints its
 * background with the current platform color and freezes time with timeScale 0. Hiding it restores
 * timeScale 1 and lets the player move again. Play either resumes or, after game over, reloads the
 * scene. The static isRestart flag lets Awake skip the menu and go straight into play.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	/// <summary>
	/// Static, so it outlives Application.LoadLevel, and Awake checks it to start play without the
	/// menu.
	/// </summary>
	public static bool isRestart;
	public bool isMainMenu=true;
	public bool isGameOver;
	public bool isRespawn;
	public GameObject buttons;
	public TextMesh buttonPlayText;
	public Transform playerT;
	public Renderer menuBG;

	int show_reklama = 0;
	
	
	void Start()
	{		
		AdvertisementHandler.EnableAds();	
	}

	void Awake () {

		if (show_reklama < 1)
		{
			show_reklama = 1;
		}
		instance = this;

		if (!buttons) {
			buttons = GameObject.Find ("Buttons");
		}

		if (!buttonPlayText) {
			buttonPlayText = GameObject.Find ("ButtonPlay").GetComponent<TextMesh> ();

		}

		if (isRestart) {
			RestartGame();
		}
	}

	public void PlayGame () {

		AdvertisementHandler.DisableAds();	

		// After game over the whole scene is reloaded, so its objects are created again.
		if (isGameOver) {
			// back to the scene
			Application.LoadLevel(Application.loadedLevel);
		} else {
			ResumeGame();
		}
	}

	public void PauseGame () {
		// we are in menu mode (camera work not)
		// we change text

		buttonPlayText.text = "Resume";
		EnableMainMenuButtons();
	}

	void ResumeGame () {
		AdvertisementHandler.DisableAds();	

		DisableMainMenuButtons();
		PlayerController.canPlayerMove = true;
	}

	void RestartGame () {
		AdvertisementHandler.DisableAds();	

		DisableMainMenuButtons();
		isRestart = false;
		PlayerController.canPlayerMove = true;
	}

	public void GameOver () {
		buttonPlayText.text = "Play";
		EnableMainMenuButtons();
		isGameOver = true;
		isRestart = false;
		PlayerController.canPlayerMove = false;

		AdvertisementHandler.DisableAds();

		// Leaves this scene for the high-score scene, which reads the static score.
		Application.LoadLevel ("Highscores");
	}

	public void QuitGame () {
		Application.Quit();
	}

	public void RespawnCharacter () {
		// set our camera kontroller spawn to true and transform target from playerT
		CameraController.instance.isPlayerRespawn = true;
		// The player goes to the point last set when a platform was touched, while
		// SetCameraPosition eases the camera toward its target.
		playerT.position = PlayerController.instance.respawnPoint;
		PlayerController.canPlayerMove = true;
	}

	void EnableMainMenuButtons () {
		// get preActive platform area and get its color
		// set it as our menu color
		menuBG.material.color = new Color (PlatformManager.instance.currentPlatformColor.r, 
		                                   PlatformManager.instance.currentPlatformColor.g, 
		                                   PlatformManager.instance.currentPlatformColor.b, 
		                                   0.8f);
		menuBG.enabled = true;

		// freeze the time
		Time.timeScale = 0;

		// activate menu
		buttons.SetActiveRecursively(true);
		isMainMenu = true;
	}

	void DisableMainMenuButtons () {
		menuBG.enabled = false;
		Time.timeScale = 1;
		buttons.SetActiveRecursively (false);
		isMainMenu = false;
	}

}
