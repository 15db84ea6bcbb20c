/*
 * Marks a respawn and starts a life loss when the player enters this trigger.
 */
using UnityEngine;

public class RespawnController : MonoBehaviour {

	void OnTriggerEnter (Collider col) {
		if (col.name == "Player") {
			GameManager.instance.isRespawn = true;
			StartCoroutine(LifeManager.instance.ReduceLife());
		}
	}
}
