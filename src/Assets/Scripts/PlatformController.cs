using UnityEngine;

/// <summary>
/// A platform of cubes Cube1 to Cube25. One random cube is removed, and all the rest share one
/// material.
/// </summary>
public class PlatformController : MonoBehaviour {

	Transform t;
	Transform playerT;

	bool isHigher;
	Material platformMaterial; //diger scriplere material ulastirmak icin class degiskeni tanimliyoruz
	Color platformColor;

	public bool isTriggered;

	//Tek boyutlu array olarak click et daha sonrasında daha cubelerin sayısını yaz ardından virgul, virgüldün altında degeri paylaş

	public GameObject[] cubes = new GameObject[25]; //cube0,cube1,cube2,...,cube24

	/// <summary>
	/// Filled in Awake so cubes is set before Start destroys one.
	/// </summary>
	void Awake () {
		FillPlatformArray ();

	
	}

	// Use this for initialization
	void Start () {
		t = transform;
		playerT = GameObject.Find ("Player").transform;
		DestroyRandomCube ();
		SetPlatformColor ();


	}
	
	// Update is called once per frame
	void Update () {
		UpdateShader ();
	}

	/// <summary>
	/// The maximum is exclusive, so index 24 is never picked.
	/// </summary>
	void DestroyRandomCube () {
		//Belirli aralıklarda olan sayilardan birini sececegiz ve onu yok edicez

		Destroy (cubes[Random.Range (0,cubes.Length-1)]);

	}

	void SetPlatformColor () {
		//Destroy processında ilk cube i destroy etsek tüm colorumuz bozulacağı icin (yok olacağı->dolayısıyla rengi yok olacagından
		//dolayı, son kobeyi yok edince tüm coloringimizi alıyoruz->tüm bilgileri alıyoruz content olarak
		if (cubes [0]) {
			// new Material gives this platform its own copy, so recoloring leaves other platforms
			// alone.
			platformMaterial = new Material (cubes [0].renderer.material);
		} else {
			platformMaterial = new Material (cubes [1].renderer.material);
		}

			//new->cubes 0 tan sonrakini alabilecegin yeni bir material -> copy

		// get color of platform from platformManager class
		platformMaterial.color = PlatformManager.instance.platformColorArray [PlatformManager.instance.platformColorNumber];

		platformColor = platformMaterial.color;

		// Every surviving cube shares platformMaterial, so later changes to it recolor the whole
		// platform.
		for (int i = 0; i < cubes.Length; i++) {
			if (cubes[i]){
				cubes[i].renderer.material = platformMaterial;
					//butun cube ler platformManagerimittan gelen yoneticinin colorArraysinin icerisinde altta seçilen rengi alıyor
			}
		}
		//butun cube lerin rengi bu fonksiyon bittiğinde platformColor materialim olmus oldu
	}

	/// <summary>
	/// Goes faint transparent once more than 5 units above the player and back to the stored color
	/// otherwise. isHigher makes each switch happen once per crossing.
	/// </summary>
	void UpdateShader () {

		if (!isHigher) {
			if (isHigherThanPlayer ()) {
				isHigher = true;
				platformMaterial.shader = Shader.Find ("Transparent/Diffuse");
				platformMaterial.color = new Color (1,1,1,0.1f);
				
				foreach (GameObject cube in cubes) {
					if (cube){
						cube.renderer.material = platformMaterial;
						//for i loopu burada kullanabilirdik
					}
				}
			}
		} else {
			if (!isHigherThanPlayer ()) {
				isHigher = false;
				platformMaterial.shader = Shader.Find ("Diffuse");
				platformMaterial.color = platformColor;
				
				foreach (GameObject cube in cubes) {
					if (cube){
						cube.renderer.material = platformMaterial;
					}
				}
			}
		}
	}

	bool isHigherThanPlayer () {
		return (t.position.y > playerT.position.y + 5);
	}

	void FillPlatformArray () {
		//butun cube leri array dizimize attık/ekledık
		for (int i=0; i<cubes.Length; i++) {
			//transform.Find -> agacımız icinden hangi cube ile alakali olcagini belli ediyor
			cubes[i] = transform.Find ("Cube"+(i+1)).gameObject;
			// +1 demezsek Cube0 li ilk uyusma saglayamayacagiz
		}
	}

	void OnTriggerEnter (Collider col) {
		// isTriggered makes counting, spawning the next platform and scoring happen only on first
		// contact.
		if (col.name == "Player" && !isTriggered) {
			IncreasePlatformCounter ();
			PlatformManager.instance.CreatePlatform();

			GetCurrentPlatformColor ();

			// Platform points count only after the camera has started scrolling.
			if (CameraController.instance.isCameraReady) {
				ScoreManager.instance.AddScore (PlatformManager.instance.platformPoint);
			}

			// set our platform position to respawnpoint
			PlayerController.instance.SetRespawnPoint (new Vector3 (t.position.x, t.position.y+(t.localScale.y/2)+playerT.localScale.y/2, t.position.z));
			// The camera keeps its own x and z and takes the platform's y.
			CameraController.instance.CameraTargetPosition (new Vector3 (Camera.main.transform.position.x, t.position.y, Camera.main.transform.position.z));

			isTriggered = true;
		}
	}

	void IncreasePlatformCounter () {
		PlatformManager.instance.triggeredPlatformCount++;
		ScoreManager.instance.RefreshPlatformLabel ();

		// Every 10th floor adds a bonus, so floor 20 gives 20 * 10 = 200.
		if ((PlatformManager.instance.triggeredPlatformCount % 10) == 0) {
			ScoreManager.instance.AddScore(ScoreManager.instance.CalculateBonusScore());
		}
	}

	void GetCurrentPlatformColor () {
		if (cubes [0]) {
			// Alpha is forced to 1 so the menu tint starts from a solid color.
			PlatformManager.instance.currentPlatformColor = new Color (cubes [0].renderer.material.color.r, cubes [0].renderer.material.color.g, cubes [0].renderer.material.color.b, 1);
		} else {
			PlatformManager.instance.currentPlatformColor = new Color (cubes [1].renderer.material.color.r, cubes [1].renderer.material.color.g, cubes [1].renderer.material.color.b, 1);
		}

	}


}
