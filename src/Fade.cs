/*
 * Fades a CanvasGroup overlay over half a second: FadeOut makes it opaque and FadeIn makes it
 * transparent. Instance finds the Fade in the scene on first access and keeps it. The real-time
 * variants use unscaled time, so they still run while Time.timeScale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent (typeof(CanvasGroup))]
public class Fade : MonoBehaviour {

	private CanvasGroup canvasGroup;
	private static Fade _Instance;

	public static Fade Instance {
		get {
			if ( _Instance == null )
				_Instance = (Fade) GameObject.FindObjectOfType(typeof(Fade));
			return _Instance;
		}
	}

	void Awake () {
		canvasGroup = GetComponent<CanvasGroup> ();
	}

	public IEnumerator FadeIn () {
		yield return StartCoroutine (Functions.EnableCanvasGroup (canvasGroup, .5f, false));
	}

	public IEnumerator FadeOut () {
		yield return StartCoroutine (Functions.EnableCanvasGroup (canvasGroup, .5f, true));
	}

	public IEnumerator RealTimeFadeIn () {
		yield return StartCoroutine (Functions.EnableCanvasGroupRealTime (canvasGroup, .5f, false));
	}

	public IEnumerator RealTimeFadeOut () {
		yield return StartCoroutine (Functions.EnableCanvasGroupRealTime (canvasGroup, .5f, true));
	}
}
