/*
 * Runs one puzzle session. It loads the background and board for the current game type and size,
 * fills the selectable-element slots, fades in and then counts time. Free mode counts up from
 * zero, while time trial counts down from the level time and ends in a loss at zero. ShowEndWindow
 * turns the clock into elapsed time and passes it to EndWindow, whose repeat option calls
 * StartGame(true) to reuse the existing board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour {

	public Image background;
	public Text timer;
	public GameObject pause_window;
	public EndWindow end_window;
	public Transform board_position;
	public GameObject selectable_elements_container;
	public Animator board_pos;

	private SelectableElement[] selectable_elements;
	private bool countTime;
	private int timeFactor;
	private float currentTime;
	private Board board;

	void Awake () {
		selectable_elements = selectable_elements_container.GetComponentsInChildren<SelectableElement> ();
	}

	void Start () {
		GameData.Instance.StartGame ();
		MusicManager.Instance.PlayBackgroundMusic (true);
		StartGame (false);
	}

	public void StartGame (bool repeat) {
		pause_window.SetActive (false);
		board_pos.SetBool ("hide", false);
		board_pos.SetTrigger ("visible");
		// Only the first start loads resources and creates the board; a repeat resets the board
		// already held in the field.
		if (!repeat) {
			background.sprite = Resources.Load<Sprite> ("Background/background_" + GameData.Instance.gameType.ToString());
			GameObject go = Instantiate (Resources.Load<GameObject> ("Boards/board_" + GameData.Instance.gameType.ToString () + "_" + GameData.Instance.boardSize.ToString ()), board_position, false);
			board = go.GetComponent<Board> ();

		}
		board.ResetBoard ();
		SetSelectableElements ();
		StartCoroutine (StartGameplay ());
	}

	IEnumerator StartGameplay () {
		// Update applies this sign: +1 counts up and -1 counts down.
		timeFactor = GameData.Instance.gameMode == GameMode.free ? 1 : -1;
		currentTime = GameData.Instance.gameMode == GameMode.free ? 0 : GameData.Instance.LevelTime ();
		timer.text = Functions.Timer (currentTime);

		yield return StartCoroutine (Fade.Instance.FadeIn ());

		// The clock starts only after the fade-in has finished.
		countTime = true;
	}

	void SetSelectableElements () {
		// Small boards show the first six slots and big boards show all of them; each slot takes
		// the board's element at the same index, so the board needs at least that many elements.
		int board_size_factor = GameData.Instance.boardSize == BoardSize.big ? selectable_elements.Length : 6;
		for (int i = 0; i < selectable_elements.Length; i++) {
			if (i < board_size_factor) {
				selectable_elements [i].gameObject.SetActive (true);
				selectable_elements [i].SetElement (board.red_elements [i]);
			} else {
				selectable_elements [i].gameObject.SetActive (false);
			}
		}
		// The slots stay hidden until ShowSelectableElements is called.
		selectable_elements_container.SetActive (false);
	}

	public void Pause () {
		// Does nothing when time is already stopped.
		if (Time.timeScale > 0) {
			pause_window.SetActive (true);
			board_pos.SetBool ("hide", true);
		}
	}

	public void EndPause () {
		board_pos.SetBool ("hide", false);
	}

	public void ShowSelectableElements () {
		if (!selectable_elements_container.activeSelf) {
			selectable_elements_container.SetActive (true);
		}
	}

	public void SelectSelectableElement (int element_index) {
		board.SetSelectedElement (element_index);
	}

	public void ShowEndWindow () {
		countTime = false;
		bool win = false;
		float time = 0;
		// In free play currentTime already holds elapsed time. In time trial, elapsed time is the
		// level time minus the time left. For example, a 300 s level with 80 s left gives 220. A
		// win requires time to remain.
		if (GameData.Instance.gameMode == GameMode.free) {
			win = true;
			time = currentTime;
		} else if (GameData.Instance.gameMode == GameMode.time_trial) {
			win = currentTime > 0;
			time = GameData.Instance.LevelTime () - currentTime;
		}
		end_window.ShowWindow (win, time);
	}

	void Update () {
		if (countTime) {
			currentTime += Time.deltaTime * timeFactor;
			timer.text = Functions.Timer (currentTime);
			// A countdown that reaches zero ends as a loss with time 0, so EndWindow awards no
			// stars.
			if (currentTime <= 0 && GameData.Instance.gameMode == GameMode.time_trial) {
				countTime = false;
				AudioManager.Instance.LoseSound ();
				end_window.ShowWindow (false, 0);
			}
		}
	}
}
