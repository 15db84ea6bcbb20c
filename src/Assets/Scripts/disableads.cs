using UnityEngine;

public class disableads : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ads are turned off whenever this object's scene starts.
		AdvertisementHandler.DisableAds();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
