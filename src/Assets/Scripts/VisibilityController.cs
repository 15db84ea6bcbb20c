/*
 * Costs a life when this object leaves every camera's view, except during a restart or respawn.
 */
using UnityEngine;

// eger materialin kameranin icerisinden cikarsa
public class VisibilityController : MonoBehaviour {

	void OnBecameInvisible () {
		if (!GameManager.isRestart && !GameManager.instance.isRespawn) {
			StartCoroutine (LifeManager.instance.ReduceLife ());
		}
	}
}
