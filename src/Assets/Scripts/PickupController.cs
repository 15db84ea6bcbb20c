/*
 * When the player enters a pickup, it awards pickupPoint, animates the score label, plays a sound,
 * spawns a particle prefab and removes itself. A pickup is also destroyed when it leaves view
 * while above the player.
 */
using UnityEngine;

//this script is added to pickups

public class PickupController : MonoBehaviour {

	public GameObject pickupParticleGO; //prefab

	Transform t;
	public int pickupPoint = 20;
	Transform playerT;

	AudioSource pickupAudioSource;

	// Use this for initialization
	void Start () {
		t = transform;
		playerT = GameObject.Find ("Player").GetComponent<Transform>();
		pickupAudioSource = GameObject.Find ("PickupSound").GetComponent<AudioSource>();
	}

	void OnTriggerEnter (Collider col){
		if (col.name == "Player"){
			ScoreManager.instance.AddScore(pickupPoint);
			ScoreManager.instance.AnimateScoreLabel();
			pickupAudioSource.Play ();
			Instantiate(pickupParticleGO, t.position,Quaternion.identity);
			Destroy(gameObject);
		}
	}

	void OnBecameInvisible () {
		if (t.position.y > playerT.position.y){
			Destroy (gameObject);
		}
	}
}
