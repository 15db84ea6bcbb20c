/*
 * Reads input each frame: Escape opens the pause menu and holding Space makes the camera fall
 * faster. While the menu is shown it raycasts from the UI camera under the mouse and highlights
 * the hovered button in the current platform color. On mouse release it runs that button's action,
 * chosen by collider name.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	public static InputManager instance;

	public Camera uICamera;
	Ray ray;
	RaycastHit hit;

	public Renderer buttonPlay;
	public Renderer buttonQuit;
	public Renderer ButtonRecord;

	void Start () {

	}

	void Awake () {
		instance = this;
	}
	
	void Update () {
		UpdateMouse();	
		UpdateInput ();
	}

	void UpdateInput () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GameManager.instance.PauseGame ();
		}


		if (Input.GetKey (KeyCode.Space)) {
			// CameraController reads this as extra downward velocity, and ScoreManager reads it to
			// double score gain.
			CameraController.instance.speedOnInput = new Vector3 (0,-5,0);
		} else {
			CameraController.instance.speedOnInput = Vector3.zero;
		}
	}

	void UpdateMouse () {
		if (GameManager.instance.isMainMenu) {
			ray = uICamera.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit)){
				if (hit.collider.name == "ButtonPlay"){
					buttonPlay.material.color = PlatformManager.instance.currentPlatformColor;
					buttonQuit.material.color = Color.white;
					ButtonRecord.material.color = Color.white;
				}
				
				if (hit.collider.name == "ButtonRecord"){
					buttonPlay.material.color = Color.white;
					ButtonRecord.material.color = PlatformManager.instance.currentPlatformColor;
					buttonQuit.material.color = Color.white;
				} else if (hit.collider.name == "ButtonQuit"){
					buttonQuit.material.color = PlatformManager.instance.currentPlatformColor;
					buttonPlay.material.color = Color.white;
					ButtonRecord.material.color = Color.white;
				}

				// Acts on the release, not the press, of the left button, and only when the ray
				// hits a named button collider.
				if (Input.GetMouseButtonUp (0)){
					switch (hit.collider.name){
					case "ButtonPlay":
						GameManager.instance.PlayGame();
						break;
					case "ButtonRecord":
						Application.LoadLevel("Highscores");
						break;
					case "ButtonQuit":
						GameManager.instance.QuitGame();
						break;		
					
					}
				}
			} else {
				buttonPlay.material.color = Color.white;
				buttonQuit.material.color = Color.white;
			}
		}
	}
}
