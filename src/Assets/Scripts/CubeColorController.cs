/*
 * Makes a cube's material fully opaque while the object named "Player" is inside its trigger, and
 * returns alpha to 0.39 on exit.
 */
using UnityEngine;

public class CubeColorController : MonoBehaviour {

	Renderer r;
	
	void Awake () {
		r = renderer;
	}

	void OnTriggerEnter (Collider col) {
		if (col.name == "Player") {
			Color c = r.material.color;
			r.material.color = new Color (c.r, c.g, c.b, 1);
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.name == "Player") {
			Color c = r.material.color;
			r.material.color = new Color (c.r, c.g, c.b, 0.39f);
		}
	}

}
