using UnityEngine;

public class PlayerController : MonoBehaviour {

	public float speed = 20;
	public float gravity = 30;
		
	public static PlayerController instance;
	//public var deger, gui ile unity inspector entegremiz var; 
	//bu sebeple bunları static islemine alıyoruz

	public static bool canPlayerMove;

	CharacterController controller;
	Vector3 moveDirection;

	public Vector3 respawnPoint;
	Transform t;

	
	void Awake () {

		instance = this;
		t = transform;

		//sadece scene tabanindaki transform degiskenimizi degistiriyoruz unutma
		t.eulerAngles = new Vector3 (t.eulerAngles.x, Camera.main.transform.eulerAngles.y, t.eulerAngles.z);
		//oyunun hangi taraftaki kameradan bakacagimizi belirtiyoruz

		controller = GetComponent <CharacterController> ();
	}

	// Update is called once per frame
	void Update () {
		UpdateCharacterMovement ();

	}

	void UpdateCharacterMovement () {
		if (canPlayerMove) {
			// This is a per-frame displacement, already scaled by deltaTime, so it goes straight
			// to Move. Gravity is not accumulated, so the fall speed stays at gravity units per
			// second.
			moveDirection  = new Vector3 (Input.acceleration.x * 1.5f, 0, Input.acceleration.y *1.5f) * speed * Time.deltaTime; //speed carpimi bu sebeple player hizli hareket edecektir
			moveDirection.y -= gravity * Time.deltaTime; // yerçekimi gravity ile gelir, fps etkisini silmek icin deltatime ekledik
			moveDirection = t.TransformDirection (moveDirection);

			//transform ve transform direciton birbilerinin desteklere olarak olusturuyarak player gravity,speed, ve fps yokedilmek icin kullanilmaktadir

			controller.Move (moveDirection); 
		}
	}

	public void SetRespawnPoint (Vector3 point) {
		respawnPoint = point;
	}

	void OnTriggerEnter (Collider col) {
		// Touching this trigger starts the camera scrolling.
		if (col.name == "CameraMovementController") {
			CameraController.instance.isCameraReady = true;
		}
	}
}
