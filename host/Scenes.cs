// The scenes and resources that the scripts look up, built in code in place of Unity's scene files.
// Art and sounds are blank placeholders, named so that `show` and the sound lines tell them apart.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register ()
	{
		// Each entry builds a scene in code; Engine.Load runs it with loading on, so each object
		// made without a parent becomes a root of the new scene and wakes once the builder
		// returns.
		Engine.scenes ["MainMenu"] = MainMenu;
		Engine.scenes ["LevelSelection"] = LevelSelection;
		Engine.scenes ["Game"] = Game;
		foreach (GameType type in Enum.GetValues (typeof (GameType))) {
			// These are made before any scene load, so the board prefabs never join the roots:
			// they stay inactive templates for Resources.Load, and no frame runs their scripts.
			Engine.resources ["Background/background_" + type] = new Sprite { name = "background_" + type };
			foreach (BoardSize size in Enum.GetValues (typeof (BoardSize)))
				Engine.resources ["Boards/board_" + type + "_" + size] = Board (type, size);
		}
	}

	static GameObject New (string name, GameObject parent = null)
	{
		var go = new GameObject (name);
		// Setting a parent also takes the object off the roots list that the constructor put it
		// on.
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>An object with that component, and with an Image unless sprite is null ("" for none yet).</summary>
	static T New<T> (string name, GameObject parent, string sprite = null) where T : Component, new()
	{
		GameObject go = New (name, parent);
		// An empty name gives an Image with no sprite for a script to fill in; any other name
		// gives a blank Sprite that show prints by that name.
		if (sprite != null)
			go.AddComponent<Image> ().sprite = sprite == "" ? null : new Sprite { name = sprite };
		return go.AddComponent<T> ();
	}

	/// <summary>What every scene has: the fade, the sounds, the music and the mute button.</summary>
	static void Common (bool faded)
	{
		CanvasGroup fade = New<CanvasGroup> ("Fade", null);
		fade.gameObject.AddComponent<Fade> ();
		// Game passes true, so it opens with the fade opaque and blocking raycasts, and
		// Program.Click refuses every click until that changes; the other scenes open clear.
		if (!faded) {
			fade.alpha = 0;
			fade.interactable = fade.blocksRaycasts = false;
		}
		// The AudioSource is added before AudioManager on the same object, and each clip is a
		// blank one named after its field, so the sound lines tell them apart.
		AudioManager sounds = New<AudioSource> ("AudioManager", null).gameObject.AddComponent<AudioManager> ();
		sounds.button = new AudioClip { name = "button" };
		sounds.win = new AudioClip { name = "win" };
		sounds.loose = new AudioClip { name = "loose" };
		sounds.select_element = new AudioClip { name = "select_element" };
		AudioSource music = New<AudioSource> ("MusicManager", null);
		music.clip = new AudioClip { name = "music" };
		music.gameObject.AddComponent<MusicManager> ();
		Button ("MuteButton", "mute_button").AddComponent<ButtonMute> ();
	}

	static GameObject Button (string name, string sprite)
	{
		GameObject button = New<Button> (name, null, sprite).gameObject;
		button.AddComponent<Animator> ();
		return button;
	}

	static void MainMenu ()
	{
		Common (false);
		Button ("Play", "play_button");

		GameObject credits = New ("Credits");
		RectTransform content = New<Text> ("CreditsText", credits).transform as RectTransform;
		// A non-zero rect keeps ScrollRect.normalizedPosition, which divides by the content's
		// width and height, finite.
		content.rect = new Rect (0, 0, 400, 1000);
		content.GetComponent<Text> ().text = "Made with the Unity engine";
		credits.AddComponent<ScrollRect> ().content = content;
		credits.AddComponent<Credits> ();
		// Hidden during the load, so the Credits script wakes only when something activates this
		// object.
		credits.SetActive (false);

		RateWindow rate = New<RateWindow> ("RateWindow", null);
		// The animend command on RateWindow reaches this DisableAfterAnimation through
		// Animator.ExitState.
		rate.gameObject.AddComponent<Animator> ().behaviours.Add (new DisableAfterAnimation ());
		rate.header = New<Text> ("Header", rate.gameObject);
		rate.negative_button = New<Text> ("NegativeButton", rate.gameObject);
		rate.positive_button = New<Text> ("PositiveButton", rate.gameObject);
		rate.gameObject.SetActive (false);
	}

	static void LevelSelection ()
	{
		Common (false);
		LevelSelection selection = New<LevelSelection> ("LevelSelection", null);
		GameObject root = selection.gameObject;

		selection.game_modes = New ("GameModes", root);
		foreach (GameMode mode in Enum.GetValues (typeof (GameMode)))
			foreach (BoardSize size in Enum.GetValues (typeof (BoardSize))) {
				// One button per pair of GameMode and BoardSize, named mode_size and showing the
				// sprite mode_mode_size.
				SelectGameMode button = New<SelectGameMode> (mode + "_" + size, selection.game_modes, "mode_" + mode + "_" + size);
				button.gameMode = mode;
				button.boardSize = size;
			}

		selection.difficulties = New ("Difficulties", root);
		foreach (Difficulty difficulty in Enum.GetValues (typeof (Difficulty)))
			New<SelectGameDifficulty> (difficulty.ToString (), selection.difficulties, "difficulty_" + difficulty).gameDifficulty = difficulty;

		selection.levels = New ("Levels", root);
		// Levels is added before its buttons, but because the panel is hidden, its Awake only runs
		// when the panel is first shown, by which time all GameData.levelCount buttons exist.
		selection.levels.AddComponent<Levels> ();
		var star_on = new Sprite { name = "star_on" };
		var star_off = new Sprite { name = "star_off" };
		var btn_level = new Sprite { name = "btn_level" };
		var btn_play = new Sprite { name = "btn_play" };
		for (int i = 0; i < GameData.levelCount; i++) {
			SelectLevel level = New<SelectLevel> ("level_" + i, selection.levels, "btn_level");
			level.unlocked_star = star_on;
			level.locked_star = star_off;
			level.btn_level = btn_level;
			level.btn_play = btn_play;
			level.stars = Enumerable.Range (0, 3).Select (s => New<Image> ("star_" + s, level.gameObject)).ToArray ();
		}

		// All three panels start hidden; LevelSelection.Start opens one of them.
		selection.game_modes.SetActive (false);
		selection.difficulties.SetActive (false);
		selection.levels.SetActive (false);
	}

	static void Game ()
	{
		Common (true);
		Game game = New<Game> ("Game", null);
		GameObject root = game.gameObject;
		game.background = New<Image> ("Background", root);
		game.timer = New<Text> ("Timer", root);
		game.board_pos = New<Animator> ("BoardPosition", root);
		game.board_position = game.board_pos.transform;

		game.selectable_elements_container = New ("SymbolPicker", root);
		// Nine picker entries, one per index 0 to 8 cast to SelectableElements, each with an Image
		// that has no sprite yet.
		for (int i = 0; i < 9; i++)
			New<SelectableElement> ("element_" + i, game.selectable_elements_container, "").element = (SelectableElements)i;

		game.pause_window = New ("PauseWindow", root);
		game.pause_window.AddComponent<Animator> ().behaviours.Add (new DisableAfterAnimation ());
		game.pause_window.SetActive (false);

		EndWindow end = game.end_window = New<EndWindow> ("EndWindow", root);
		end.background = New ("EndBackground", end.gameObject);
		end.stars = Enumerable.Range (0, 3).Select (i => New ("EndStar_" + i, end.background)).ToArray ();
		end.level_result = New<Image> ("Result", end.background);
		end.timer = New<Text> ("EndTimer", end.background);
		end.result_win = new Sprite { name = "result_win" };
		end.result_lost = new Sprite { name = "result_lost" };
	}

	/// <summary>
	/// A board prefab: sub-boards row by row as Board.SetElements fills them, each with its cells
	/// column by column as SubBoard reads them; a cell stands at its centre, 100 units a cell.
	/// </summary>
	static GameObject Board (GameType type, BoardSize size)
	{
		// n sub-boards of 3 by n/3 cells: small gives 6 sub-boards of 3x2 and big gives 9 of 3x3,
		// as in GameData.SetBoardDimensions.
		int n = size == BoardSize.big ? 9 : 6, width = 3, height = n / 3;
		Board board = New<Board> ("Board", null);
		GameObject root = board.gameObject;
		root.AddComponent<BoardGenerator> ();
		board.selection_mark = New<Image> ("SelectionMark", root, "selection_mark").transform;
		// Nine sprites per colour, named by theme and index, so show tells each symbol and colour
		// apart.
		board.red_elements = Enumerable.Range (0, 9).Select (i => new Sprite { name = "red_" + type + "_" + i }).ToArray ();
		board.white_elements = Enumerable.Range (0, 9).Select (i => new Sprite { name = "white_" + type + "_" + i }).ToArray ();
		for (int b = 0; b < n; b++) {
			GameObject subBoard = New<SubBoard> ("SubBoard_" + b, root).gameObject;
			// n/width sub-boards per row: on a small board b = 4 gives top 4/2*2 = 4 and left
			// 4%2*3 = 0, so rows 4-5 and columns 0-2; on a big board b = 5 gives top 3 and left 6.
			int top = b / (n / width) * height, left = b % (n / width) * width;
			for (int col = left; col < left + width; col++)
				for (int row = top; row < top + height; row++) {
					BoardElement cell = New<BoardElement> ("cell_" + row + "_" + col, subBoard, "");
					// Each cell stands at its centre, e.g. cell_4_2 at (250, 450, 0).
					cell.transform.localPosition = new Vector3 (100 * col + 50, 100 * row + 50, 0);
				}
		}
		return root;
	}
}
