/*
 * Gathers static helpers used across scenes: loading scenes by name, opening a store page,
 * reporting achievements, checking for a connection, looking up Android packages, formatting times
 * and fading CanvasGroups. The two fade coroutines differ only in using scaled or unscaled frame
 * time. Other components start them and wait on them with StartCoroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Diagnostics;

public static class Functions
{
	public static void LoadMenu () {
		SceneManager.LoadScene ("MainMenu");
	}

	public static void LoadLevels () {
		SceneManager.LoadScene ("LevelSelection");
	}

	public static void LoadGame () {
		SceneManager.LoadScene ("Game");
	}

	public static void RateApp () {
		Application.OpenURL ("market://details?id=com.example.puzzlegame");
	}

	public static void UnlockAchievement (string achievementID) {
		// Reporting 100 percent progress completes the achievement; the result callback ignores
		// whether this succeeded.
		Social.ReportProgress (achievementID, 100.0, (bool success) =>  {});
	}

	public static IEnumerator CheckInternetConnection (Action<bool> action) {
		WWW www = new WWW("http://google.com");
		yield return www;
		// Any request error, not only a missing network, reports false.
		if (www.error != null) {
			action.Invoke(false);
		} else {
			action.Invoke(true);
		}
		www.Dispose();
	}

	public static bool IsAppInstalled(string bundleID) {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject launchIntent = null;
		try {
			launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
		} catch (Exception ex) {
			UnityEngine.Debug.Log("exception" + ex.Message);
		}

		// A null launch intent, whether returned by the lookup or left after a caught exception,
		// counts as not installed.
		if (launchIntent == null) {
			return false;
		}
		return true;
	}

	public static string Timer (float time) {
		// Truncates to whole minutes and seconds: 125.7 gives 02:05, and 3725 gives 62:05 because
		// minutes are never wrapped into hours.
		int minutes = (int)(time/60) ;
		int seconds = (int)(time%60) ;
		return string.Format ("{0:00}:{1:00}", minutes, seconds);
	}

	public static int FirstDigitOfInt (int value) {
		while (value >= 10) {
			value /= 10;
		}
		return value;
	}

	public static IEnumerator EnableCanvasGroup (CanvasGroup canv, float time, bool enable) {

		float endAlphaValue = enable ? 1 : 0;
		float startAlphaValue = enable ? 0 : 1;
		// Input is turned off before a fade-out starts and turned on only after a fade-in has
		// finished.
		if (time > 0) {
			if (!enable) {
				canv.interactable = false;
				canv.blocksRaycasts = false;
			}
			float i = 0.0f;
			// With time 0.5 the rate is 2, so i reaches 1 after about half a second of frames;
			// Lerp clamps i, so the last frame sets exactly the end alpha.
			float rate = 1.0f / time;
			while (i < 1.0f) {
				i += Time.deltaTime * rate;
				canv.alpha = Mathf.Lerp (startAlphaValue, endAlphaValue, i);
				yield return null;
			}
			if (enable) {
				canv.interactable = true;
				canv.blocksRaycasts = true;
			}
		} else {
			canv.interactable = enable;
			canv.alpha = endAlphaValue;
		}
	}
		
	public static IEnumerator EnableCanvasGroupRealTime (CanvasGroup canv, float time, bool enable) {

		float endAlphaValue = enable ? 1 : 0;
		float startAlphaValue = enable ? 0 : 1;
		if (time > 0) {
			if (!enable) {
				canv.interactable = false;
				canv.blocksRaycasts = false;
			}
			float i = 0.0f;
			float rate = 1.0f / time;
			while (i < 1.0f) {
				i += Time.unscaledDeltaTime * rate;
				canv.alpha = Mathf.Lerp (startAlphaValue, endAlphaValue, i);
				yield return null;
			}
			if (enable) {
				canv.interactable = true;
				canv.blocksRaycasts = true;
			}
		} else {
			canv.interactable = enable;
			canv.alpha = endAlphaValue;
		}
	}

	public static int EnumCount<T>(this T source) where T : IConvertible
	{
		if (typeof(T).IsEnum)
			return Enum.GetValues(typeof(T)).Length;
		return -1;
	}
}
