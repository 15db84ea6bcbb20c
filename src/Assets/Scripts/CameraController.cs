/*
 * Scrolls the camera downward each frame at a speed that creeps up over time, adds extra speed
 * while input is held, and feeds the score from that motion. After a death it eases the camera
 * vertically onto a target before scrolling resumes.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public static CameraController instance;

	Transform t;

	public bool isCameraReady;
	public float camDecreaseRate = 3;
	public float smoothTime = 0.2f;
	public Vector3 speedOnInput;

	public Transform camTarget;
	float yVelocity;
	public bool isPlayerRespawn;

	private float game_Speed=1;
	
	void Awake () {
		game_Speed = 1;
		instance = this;
		t = transform;
	}

	void LateUpdate () {
		UpdateCameraPosition();
		SetCameraPosition();
	}

	void UpdateCameraPosition () {
		if (isCameraReady && !isPlayerRespawn && camDecreaseRate<20){
			// Moves down along world Y, and speedOnInput of (0,-5,0) adds 5 to the downward
			// factor, e.g. 1+5=6 times camDecreaseRate per second.
			t.Translate ((-Vector3.up*game_Speed+speedOnInput)*camDecreaseRate*Time.deltaTime, Space.World);
			camDecreaseRate+=0.001f;

			if (game_Speed < 3.5f) {
				game_Speed += 0.001f;
			}

			ScoreManager.instance.CalculateScore ();
		}
	}

	public void SetCameraPosition () {
		if (isPlayerRespawn) {
			game_Speed=1;

			float y = Mathf.SmoothDamp (t.position.y, camTarget.position.y, ref yVelocity, smoothTime);
			t.position = new Vector3 (t.position.x, y, t.position.z);

			if (Mathf.Abs (y - camTarget.position.y) < 0.2f){
				isPlayerRespawn = false;
				GameManager.instance.isRespawn = false;
				isCameraReady = true;
			}		
		}
	}

	public void CameraTargetPosition (Vector3 target) {
		camTarget.position = target;
	}
	
}
