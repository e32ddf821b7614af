/*
 * Plays levels through the host and checks the game rules as the printed scene and GameData show
 * them. These cover a dealt board keeping the sudoku constraints, taps setting symbols, winning,
 * the win check, stars, achievements, the time-trial loss and pausing. Boards are read with
 * HostTest's Cells, solved by its backtracking Solve and entered with Fill, so a test can win a
 * level without knowing its layout. Some tests call EndWindow.ShowWindow or
 * BoardElement.SetElement directly to reach end states without playing them out.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : HostTest
{
	[Fact]
	public void ALevelDealsAValidBoardAndATappedCellTakesThePickedSymbol ()
	{
		Play ("free_small", "easy", 1);
		int [,] grid = Cells ();
		// Each given value is taken out of the grid before Fits checks it; otherwise Fits would
		// find the cell's own value.
		for (int row = 0; row < 6; row++)
			for (int col = 0; col < 6; col++) {
				int v = grid [row, col];
				grid [row, col] = 0;
				Assert.True (v == 0 || Fits (grid, row, col, v));
				grid [row, col] = v;
			}
		int [] cells = grid.Cast<int> ().ToArray ();
		Assert.Equal (GameData.Instance.EmptySpacesInBoard (), cells.Count (v => v == 0));
		// Cast walks the grid row by row, so index i is row i / 6, column i % 6; for example,
		// index 8 is cell_1_2.
		int empty = Array.IndexOf (cells, 0), given = Array.FindIndex (cells, v => v != 0);

		string tapped = Run ("click cell_" + empty / 6 + "_" + empty % 6 + " BoardElement.Select", "show");
		Assert.Contains ("sound: select_element", tapped);
		// Cells are 100 units apart and centred at 50, so cell_1_2 puts the mark at (250,150,0).
		Assert.Contains ("SelectionMark image=selection_mark at (" + (100 * (empty % 6) + 50) + "," + (100 * (empty / 6) + 50) + ",0)", tapped);
		Assert.Equal (6, Find<Game> ().GetComponentsInChildren<SelectableElement> ().Length);
		Assert.Contains ("cell_" + empty / 6 + "_" + empty % 6 + " image=red_china_3 at", Run ("click element_3 SelectableElement.SelectElement", "show"));
		// element_3 is stored by Cells as 3 + 1 = 4.
		Assert.Equal (4, Cells () [empty / 6, empty % 6]);
		// Tapping a given cell prints nothing, not even the select sound.
		Assert.Equal ("", Run ("click cell_" + given / 6 + "_" + given % 6 + " BoardElement.Select"));

		Run ("wait 5");
		// In free mode the timer counts up, so five seconds show as 00:05.
		Assert.Equal ("00:05", Find<Game> ().timer.text);
	}

	[Theory]
	[InlineData ("free_small", "very_easy")]
	[InlineData ("time_trial_big", "hard")]
	public void ASolvedBoardWinsWithStarsByTimeAndRepeatDealsItAgain (string mode, string difficulty)
	{
		Play (mode, difficulty, 5);
		int [,] grid = Cells (), solved = (int [,])grid.Clone ();
		Assert.True (Solve (solved));
		// Fill returns everything printed while the board was completed, which is where the win
		// output appears.
		string won = Fill (grid, (row, col) => solved [row, col] - 1) + Run ("show");

		Assert.Contains ("sound: win", won);
		Assert.Contains ("Result image=result_win", won);
		Assert.Contains ("EndStar_2", won);
		Assert.Contains ("achievement: ACHIEVEMENT_ID_THREE_STARS", won);
		Assert.Equal (3, GameData.Instance.GetStars (5));
		// Repeat closes the end window and deals the starting board again, not the filled one.
		Run ("click EndWindow EndWindow.RepeatLevel", "wait 1");
		Assert.False (Find<EndWindow> ().background.activeSelf);
		Assert.Equal (grid, Cells ());
	}

	[Theory]
	[InlineData ("free_small")]
	[InlineData ("free_big")]
	public void TheWinCheckFindsARepeatInABlockAColumnOrARow (string mode)
	{
		Play (mode, "very_easy", 0);
		int n = (int)GameData.Instance.boardDimensions.x, height = n / 3;
		// A cyclic pattern: each row is shifted by 3 per row plus one per block band. For n = 6
		// and height 2, row 0 starts at 0, row 1 at 3, and row 2 at (6 + 1) % 6 = 1.
		Func<int, int, int> solved = (row, col) => (row * 3 + row / height + col) % n;
		bool Wins (Func<int, int, int> symbol)
		{
			foreach (BoardElement cell in Find<Board> ().GetComponentsInChildren<BoardElement> ()) {
				string [] at = cell.gameObject.name.Split ('_');
				cell.SetElement (null, symbol (int.Parse (at [1]), int.Parse (at [2])) + 1);
			}
			Find<Board> ().CheckBoard ();
			return Find<EndWindow> ().background.activeSelf;
		}

		// (row + col) % n keeps rows and columns valid but repeats values inside a block; row 0
		// gives 0,1,2 and row 1 gives 1,2,3. Only the block check can reject it.
		Assert.False (Wins ((row, col) => (row + col) % n));
		// Swapping the first two cells of row 0 keeps every row and block valid, so only the
		// column check catches it.
		Assert.False (Wins ((row, col) => row == 0 && col < 2 ? solved (row, 1 - col) : solved (row, col)));
		// Swapping the first two cells of column 0 leaves only the row check to catch the repeat.
		Assert.False (Wins ((row, col) => col == 0 && row < 2 ? solved (1 - row, col) : solved (row, col)));
		Assert.True (Wins (solved));
	}

	[Fact]
	public void StarsFollowTheTimeAndOnlyRise ()
	{
		Play ("free_small", "very_easy", 3);
		EndWindow end = Find<EndWindow> ();
		int Stars (float time)
		{
			// The background is hidden before each call, so every ShowWindow starts from a closed
			// window.
			end.background.SetActive (false);
			end.ShowWindow (true, time);
			return end.stars.Count (star => star.activeSelf);
		}

		// 100 s earns one star, 80 s two and 50 s three. The saved count keeps the best, so a
		// later 100 s shows one star but leaves three saved.
		Assert.Equal ((1, 1), (Stars (100), GameData.Instance.GetStars (3)));
		Assert.Equal ((2, 2), (Stars (80), GameData.Instance.GetStars (3)));
		Assert.Equal ((3, 3), (Stars (50), GameData.Instance.GetStars (3)));
		Assert.Equal ((1, 3), (Stars (100), GameData.Instance.GetStars (3)));
	}

	[Fact]
	public void TheEasyChinaAchievementNeedsAStarOnEverySmallChinaLevel ()
	{
		Play ("free_small", "easy", 0);
		EndWindow end = Find<EndWindow> ();
		AEDatabase._PrefixVar<int> stars = AEDatabase._PrefixVarInt ("lvl_china_small_");
		// Levels 2 and up get a star and the win at level 0 adds its own, so only level 1 is
		// missing and the achievement is held back.
		for (int level = 2; level < GameData.levelCount; level++)
			stars [level.ToString ()] = 1;

		end.ShowWindow (true, 10);
		// Run with no commands returns what the direct ShowWindow call printed.
		Assert.DoesNotContain ("ACHIEVEMENT_ID_EASY_CHINA", Run ());
		stars ["1"] = 1;
		end.background.SetActive (false);
		end.ShowWindow (true, 10);
		Assert.Contains ("ACHIEVEMENT_ID_EASY_CHINA", Run ());
	}

	[Fact]
	public void TimeTrialCountsDownToALoss ()
	{
		Play ("time_trial_small", "very_easy", 0);
		Run ("wait 59");
		Assert.Equal ("01:00", Find<Game> ().timer.text);
		// Time trial counts down, and 61 more seconds run it past zero into the loss.
		string lost = Run ("wait 61", "show");

		Assert.Contains ("sound: loose", lost);
		Assert.Contains ("Result image=result_lost", lost);
		// A loss shows no stars and saves none.
		Assert.DoesNotContain ("EndStar_0", lost);
		Assert.Equal (0, GameData.Instance.GetStars (0));
	}

	[Fact]
	public void PauseHidesTheBoardAndResumeBringsItBack ()
	{
		Play ("free_big", "very_easy", 0);
		string paused = Run ("click Game Game.Pause", "show");
		// Pause sets the hide flag on the board's animator while the pause window is up.
		Assert.Contains ("BoardPosition animator(hide=True visible=set)", paused);
		Assert.Contains ("  PauseWindow\n", paused);

		// The pause window leaves the tree only after its animation end is signalled.
		string resumed = Run ("click Game Game.EndPause", "animend PauseWindow", "show");
		Assert.Contains ("BoardPosition animator(hide=False visible=set)", resumed);
		Assert.DoesNotContain ("PauseWindow", resumed);
	}

	[Theory]
	[InlineData (2, true)]
	[InlineData (1, false)]
	public void ElementFourInEveryFilledCellOfTheThirdEgyptLevelReportsRamzes (int level, bool reported)
	{
		Play ("free_small", "medium", level);
		// Every empty cell gets element 4, so the board is not won. Level 2 reports the find and
		// level 1 does not.
		string filled = Fill (Cells (), (row, col) => 4);

		Assert.Equal (reported, filled.Contains ("log: ramzes looking\nachievement: YOUR_ACHIEVEMENT_ID 100%"));
		Assert.False (Find<EndWindow> ().background.activeSelf);
	}
}
