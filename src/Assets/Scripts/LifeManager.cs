/*
 * Tracks remaining lives and their indicator animations. Each death plays the current indicator's
 * animation, freezes player and camera, and waits for the clip. It then removes that life and
 * respawns the player or ends the game.
 */
using UnityEngine;
using System.Collections;

public class LifeManager : MonoBehaviour {

	public static LifeManager instance;

	public int lifeCount;
	
	Transform t;

	public Animation[] lifeIndicators; //lamba kapanma animasyonu


	AudioSource deathSound;

	void Awake () {
		instance = this;
		t = transform;
		deathSound = GameObject.Find ("DeathSound").GetComponent <AudioSource>();
		FillLifeIndicatorsArray ();

	}
	/// <summary>
	/// The loop runs to lifeCount inclusive, so lifeCount 2 looks up Life1 to Life3 into slots 0 to
	/// 2.
	/// </summary>
	void FillLifeIndicatorsArray() {
		//child a ulasip forloop icerisinde l;amplarimiza erismeye calisiyoruz
		for (int i=0; i<=lifeCount; i++) {
			//life i alarak component (scriptleme degil animasiyonu) almak
			lifeIndicators[i] = t.Find ("Life"+(i+1)).GetComponent <Animation> ();



		}
	}

	public IEnumerator ReduceLife () {

		lifeIndicators [lifeCount].Play ();

	
		PlayerController.canPlayerMove = false;
		CameraController.instance.isCameraReady = false;

		deathSound.Play ();


		yield return new WaitForSeconds (lifeIndicators[lifeCount].clip.length);

		lifeIndicators [lifeCount].gameObject.active = false;
		lifeCount--;

		if (lifeCount < 0) {
			// oyun bitti
			GameManager.instance.GameOver();
		}

		GameManager.instance.RespawnCharacter ();
	}
}
