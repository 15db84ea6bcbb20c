/*
 * Keeps the run's score in a static field so the high-score scene can read it, and refreshes the
 * score, floor and bonus labels. Score grows with camera travel, at twice the rate while fast-fall
 * input is held.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager instance;

	public float scoreMultiplier = 2;
	public TextMesh scoreText;
	public TextMesh platformCountText;
	public TextMesh bonusText;
	int bonusMultiplier = 10;
	public int bonus;

	public static float currentScore;

	void Awake () {
		instance = this;
	}

	public void CalculateScore () {
		//speedOnInput Vertical bir degere sahip oldugundan y ekseninde hareket ediyoruz

		if (PlayerController.canPlayerMove) {
			// speedOnInput.y is -5 while Space is held, so the cast gives -5 and the doubled
			// branch runs.
			if ((int)CameraController.instance.speedOnInput.y < 0) {
				AddScore (Time.deltaTime * scoreMultiplier * CameraController.instance.camDecreaseRate * 2);

			} else {
				AddScore (Time.deltaTime * scoreMultiplier * CameraController.instance.camDecreaseRate);
			}

			RefreshScoreLabel ();
		}
	}

	public void AddScore (float amount) {
		currentScore += amount;
		RefreshScoreLabel ();
	}

	public void RefreshScoreLabel () {
		int score = Mathf.FloorToInt (currentScore);
		scoreText.text = "Score : " + score;

	}

	public void RefreshPlatformLabel () {
		platformCountText.text = "Floor " + PlatformManager.instance.triggeredPlatformCount;

	}

	public int CalculateBonusScore () {
		// The bonus is the floor count times ten, e.g. floor 20 yields +200.
		bonus = PlatformManager.instance.triggeredPlatformCount * bonusMultiplier;
		bonusText.text = "+" + bonus;

		bonusText.gameObject.animation.Play ();
		return bonus;
	}


	public void AnimateScoreLabel () {
		scoreText.gameObject.animation.Play ("animGrowth");
	}

}
