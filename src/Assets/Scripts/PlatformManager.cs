using UnityEngine;
using System.Collections.Generic;
//bu manager in gorevi platform yaratmak
public class PlatformManager : MonoBehaviour {

	public GameObject platformPrefab;

	//platformarrayi olan liste yaratmamız
	public List<GameObject> platformList = new List<GameObject>(); //yukardaki prefati dönüştürüyoruz


	//ilklendirme
	public int maxPlatforms;
	//platform karelerin y value i
	public Vector3 platformOffset = new Vector3 (0,30,0);
	public int createdPlatformCount;

	public static PlatformManager instance;

	public int platformPoint;
	public int triggeredPlatformCount;

	public int platformColorNumber; //array leri tutan bir sayimiz olsun


	public Color currentPlatformColor;
	public Color[] platformColorArray = new Color[0];

	/// <summary>
	/// platformColorArray must not be empty, since this indexes it.
	/// </summary>
	void Awake () {

		instance = this;
		//here I have to reset the platform id 0, for currentPlatformColor when kept second time on the screen
		//therefore I write function to turn one method
		//and then this method is called here, as well as the destroy processes
		currentPlatformColor = GetCurrentPlatformColorInPlatformColorArray ();
	}

	void Update () {
		DestroyLeftoverPlatform ();
	}

	/// <summary>
	/// At most one of the oldest platforms is removed per frame once the list exceeds maxPlatforms.
	/// </summary>
	void DestroyLeftoverPlatform () {
		if (platformList.Count > maxPlatforms) {
			DestroyPlatform (platformList [0]);
		}
	}

	public void CreatePlatform () {
		IncreaseCreatedPlatformCount ();
		// Placed platformOffset.y below the last listed platform. The list needs at least one
		// platform from the scene.
		GameObject platform = Instantiate (platformPrefab, new Vector3 (platformOffset.x, platformList [platformList.Count - 1].transform.position.y - platformOffset.y, platformOffset.z), Quaternion.identity) as GameObject;
		AddPlatformToList (platform);

		// The pickups go on the platform just added.
		StartCoroutine (PickupManager.instance.CreatePickup (platformList [platformList.Count - 1]));
	}

	public void DestroyPlatform (GameObject go) {
		platformList.Remove (go);
		Destroy (go);
	}

	void AddPlatformToList (GameObject platform) {
		platformList.Add (platform);
	}

	void IncreaseCreatedPlatformCount () {
		createdPlatformCount++;

		// The count resets to 1, so after the first change this recurs every fifth platform.
		if (createdPlatformCount >= 6) {
			ChangePlatformFeatures (10, new Vector3(platformOffset.x, 0.5f, platformOffset.z));
		}
	}

	/// <summary>
	/// Adds 10 points, moves to the next color and shrinks the gap by 0.5 while above 13. For
	/// example, 30 steps down to 13.
	/// </summary>
	void ChangePlatformFeatures (int point, Vector3 offset) {
		createdPlatformCount = 1;
		platformPoint += point;

		platformColorNumber++;
		//var ldugunda transform et ve coloru sıfırla onu
		if (platformColorNumber == platformColorArray.Length) {
			platformColorNumber = 0;
		}

		platformPrefab.renderer.material.color = platformColorArray [platformColorNumber];

		//platform oyun islerken asagilara directionda kendi distance mesafesinden hoplasinlar bu if ile
		if (platformOffset.y > 13) {
			platformOffset -= offset;
		}

	}

	public Color GetCurrentPlatformColorInPlatformColorArray () {
		return new Color (platformColorArray [platformColorNumber].r, platformColorArray [platformColorNumber].g, platformColorArray [platformColorNumber].b, 1);
	}



}
