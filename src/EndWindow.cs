/*
 * Shows the end-of-level panel with the result image, the elapsed time and the stars earned, and
 * records progress. ShowWindow acts only while the panel is hidden. On a win it scores stars by
 * comparing the time with the level time, keeps the best star count, plays a sound and reports
 * achievements, and in every case it then saves. Repeat and ToLevels each wait for the shared Fade
 * to finish fading out, then either restart through the parent Game or load the level-selection
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndWindow : MonoBehaviour {

	public GameObject background;
	public GameObject[] stars;
	public Image level_result;
	public Sprite result_win;
	public Sprite result_lost;
	public Text timer;

	private Game game;

	void Awake () {
		game = GetComponentInParent<Game> ();
	}

	void Start () {
		background.SetActive (false);
	}

	public void ShowWindow (bool win, float time) {
		// Further calls are ignored until the panel is hidden again, so saving and sounds happen
		// only once.
		if (!background.activeSelf) {
			level_result.sprite = win ? result_win : result_lost;
			timer.text = Functions.Timer (time);
			background.SetActive (true);
			int star_count = 0;
			if (win) {
				star_count = 1;
				// Under half the level time gives 3 stars and under three quarters gives 2; with a
				// 200 s level, 90 s gives 3 and 120 s gives 2.
				if (time < GameData.Instance.LevelTime () * 0.5f) {
					star_count = 3;
				} else if (time < GameData.Instance.LevelTime () * 0.75f) {
					star_count = 2;
				}
				// The stored count only ever goes up, so a slower replay keeps the earlier best.
				if (GameData.Instance.GetStars (GameData.Instance.currentLevel) < star_count) {
					GameData.Instance.SetStars (star_count);
				}
				AudioManager.Instance.WinSound ();
				if (time < 30f) {
					Functions.UnlockAchievement ("ACHIEVEMENT_ID_FAST_WIN");
				}
				if (time > 3600f) {
					Functions.UnlockAchievement ("ACHIEVEMENT_ID_LONG_WIN");
				}
				if (star_count == 3) {
					Functions.UnlockAchievement ("ACHIEVEMENT_ID_THREE_STARS");
				}
				if (GameData.Instance.gameType == GameType.greek) {
					Functions.UnlockAchievement ("ACHIEVEMENT_ID_GREEK");
				}
				if (GameData.Instance.gameType == GameType.egypt) {
					Functions.UnlockAchievement ("ACHIEVEMENT_ID_EGYPT");
				}
				if (GameData.Instance.TotalStars () >= 99) {
					Functions.UnlockAchievement ("ACHIEVEMENT_ID_TOTAL_STARS");
				}
				if (GameData.Instance.EasyChinaCompleted ()) {
					Functions.UnlockAchievement ("ACHIEVEMENT_ID_EASY_CHINA");
				}
				if (GameData.Instance.AztecSmallCompleted ()) {
					Functions.UnlockAchievement ("ACHIEVEMENT_ID_AZTEC_SMALL");
				}
			} else {
				AudioManager.Instance.LoseSound ();
			}
			GameData.Instance.SaveData ();
			ShowStars (star_count);
		}
	}

	void ShowStars (int starsAmount) {
		for (int i = 0; i < stars.Length; i++) {
			stars [i].SetActive (i < starsAmount);
		}
	}

	public void RepeatLevel () {
		StartCoroutine (Repeat ());
	}

	IEnumerator Repeat () {
		yield return StartCoroutine (Fade.Instance.FadeOut ());
		background.SetActive (false);
		game.StartGame (true);
	}

	public void BackToLevels () {
		GameData.Instance.returnFromGame = true;
		GameData.Instance.backFromGame = true;
		StartCoroutine (ToLevels ());
	}

	IEnumerator ToLevels () {
		yield return StartCoroutine (Fade.Instance.FadeOut ());
		Functions.LoadLevels ();
	}

}
