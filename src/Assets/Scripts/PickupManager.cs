using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PickupManager : MonoBehaviour {

	public static PickupManager instance;

	public GameObject pickupPrefab;

	public int generatePickupInterval;

	public List<GameObject> randomCubeList = new List<GameObject>();

	int randomPickupCount;

	GameObject randomCubeGO;

	public int minPickupGenerationInterval=1;
	public int maxPickupGenerationInterval=10;

	int minPickupCount = 1;
	int maxPickupCount = 6;




	void Awake () {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		DeterminePickupGenerationInterval ();
	}

	/// <summary>
	/// Waits one second, then puts each pickup on a different random cube of the platform. The
	/// interval is rerolled on every call.
	/// </summary>
	public IEnumerator CreatePickup (GameObject platform) {

		if (PlatformManager.instance.createdPlatformCount >= generatePickupInterval) {
			yield return new WaitForSeconds(1);

			DeterminePickupCount ();

			int i = 0;
			while (i < randomPickupCount) {
				// all cube are same but color is diffrent
				randomCubeGO = platform.GetComponent<PlatformController>().cubes[SelectRandomCube(platform)];

				if (randomCubeGO) {
					if (!randomCubeList.Contains(randomCubeGO)){
						randomCubeList.Add (randomCubeGO);
						Instantiate (pickupPrefab, 
						             new Vector3 (randomCubeGO.transform.position.x, platform.transform.position.y + pickupPrefab.transform.position.y, randomCubeGO.transform.position.z), Quaternion.identity);


					} else {
						// This i-- cancels the i++ below, so a repeated or missing cube is
						// redrawn. The loop counts only distinct cubes.
						i--;
					}
				} else {
					i--;
				}

				// i++ işlemini yapabilmek icin if kosullarina takılımaları lozım
				//eger yukarıdakı if else kosullarındakı uygunlugu yakalarsak, i yi bir arttıracağız
				//hiçbir ıccondaki işleme uygun durum yoksa, tekrardan dongunun basına dönüyoruz
				i++;
			}

			// Emptied so the next platform's picks start fresh.
			randomCubeList.Clear ();
		}

		DeterminePickupGenerationInterval ();
	}

	public void DeterminePickupCount () {
		// The int maximum is exclusive, so this gives 1 to 5 pickups.
		randomPickupCount = Random.Range (minPickupCount, maxPickupCount);
	}

	public int SelectRandomCube (GameObject platform) {
		//random sayiya platformdaki toplamda cube parent a aitcocucugu cube
		//gosteriryor
		//ondan dolayi 1 tane cikariyoruz
		return (Random.Range (0, platform.transform.childCount - 1));
	}

	void DeterminePickupGenerationInterval () {
		// The int maximum is exclusive, so the default range is 1 to 9.
		generatePickupInterval = Random.Range (minPickupGenerationInterval, maxPickupGenerationInterval);
	}
}
