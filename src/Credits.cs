/*
 * Scrolls a ScrollRect's content automatically and pauses while the user drags it. Awake saves the
 * content's starting position, OnEnable restores it and starts a two-second wait, and Update then
 * moves the normalized position each frame unless the scroll velocity recently went past the drag
 * threshold.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ScrollRect))]
public class Credits : MonoBehaviour
{
	public float scrollSpeed = 1f;
	public Vector2 scrollDirection = Vector2.down;
	public float delayAfterDrag = 1.5f;
	public float dragDetectionRange = 10f;

	float lastDragTime;

	Vector3 startPosition;
	bool move;

	ScrollRect scrollRect;

	void Awake()
	{
		scrollRect = GetComponent<ScrollRect>();
		// Set two delays in the past so that Update's elapsed-time check passes from the very
		// first frame.
		lastDragTime = delayAfterDrag * -2f;
		startPosition = scrollRect.content.localPosition;
	}

	void OnEnable()
	{
		scrollRect.content.localPosition = startPosition;
		move = false;
		StartCoroutine (Delay ());
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds (2f);
		move = true;
	}

	void Update()
	{
		if (move) {
			if (scrollRect.velocity.magnitude > dragDetectionRange)
				lastDragTime = Time.time;
			
			if (Time.time - lastDragTime > delayAfterDrag) {
				Vector2 direction = scrollDirection.normalized;
				// Step per frame in normalized units: speed 1 on content 1000 tall, moving
				// straight down, gives y -0.001.
				Vector2 offset = new Vector2 (scrollSpeed / scrollRect.content.rect.width * direction.x, scrollSpeed / scrollRect.content.rect.height * direction.y);
				offset = scrollRect.normalizedPosition + offset;
				offset.x = Mathf.Clamp01 (offset.x);
				offset.y = Mathf.Clamp01 (offset.y);
				scrollRect.normalizedPosition = offset;
			}
		}
	}
}
