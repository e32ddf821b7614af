/*
 * Drives the level-selection screen with typed commands and checks both the printed scene tree and
 * the shared GameData singleton. Each test relies on HostTest having restarted the host with
 * cleared saved data, so no level is armed and no stars are saved. The last test wins a level with
 * HostTest's Play, Cells, Solve and Fill helpers before going back to the panel.
 */
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : HostTest
{
	[Fact]
	public void AModeADifficultyAndALevelTappedTwiceLoadTheGame ()
	{
		Assert.Contains ("  GameModes\n", Run ("load LevelSelection", "show"));
		Assert.Contains ("  Difficulties\n", Run ("click time_trial_big SelectGameMode.Select", "show"));
		Assert.Contains ("level_4 image=btn_level", Run ("click medium SelectGameDifficulty.Select", "show"));
		// The first tap arms the level and the second loads it.
		Run ("click level_4 SelectLevel.Select", "click level_4 SelectLevel.Select");
		string game = Run ("wait 1", "show");

		Assert.Contains ("scene: Game", game);
		Assert.Contains ("Background image=background_egypt", game);
		Assert.Contains ("cell_8_8 ", game);
		GameData data = GameData.Instance;
		Assert.Equal ((GameMode.time_trial, BoardSize.big, Difficulty.medium, GameType.egypt, 4),
			(data.gameMode, data.boardSize, data.gameDifficulty, data.gameType, data.currentLevel));
	}

	[Fact]
	public void ArmingALevelDisarmsTheOthers ()
	{
		Run ("load LevelSelection", "click free_small SelectGameMode.Select", "click hard SelectGameDifficulty.Select", "click level_0 SelectLevel.Select");
		string shown = Run ("click level_1 SelectLevel.Select", "show");

		// level_0, armed before, is back to its plain image once level_1 is armed.
		Assert.Contains ("level_0 image=btn_level\n      star_0 image=star_off\n", shown);
		Assert.Contains ("level_1 image=btn_play\n      star_0 image=star_off off\n", shown);
		// Tapping level_0 again only re-arms it, so no game loads.
		Assert.DoesNotContain ("scene: Game", Run ("click level_0 SelectLevel.Select", "wait 1"));
	}

	[Fact]
	public void BackFromAWonGameTheLevelPanelOpensWithItsNewStars ()
	{
		Play ("free_big", "easy", 2);
		int [,] grid = Cells (), solved = (int [,])grid.Clone ();
		Solve (solved);
		// Solve fills the clone with values 1 to n, so subtracting one gives the 0-based element
		// index that Fill taps.
		Fill (grid, (row, col) => solved [row, col] - 1);
		string levels = Run ("click EndWindow EndWindow.BackToLevels", "wait 1", "show");

		Assert.Contains ("scene: LevelSelection", levels);
		// Coming back from the end window opens the level panel directly, not the mode choice.
		Assert.DoesNotContain ("GameModes", levels);
		Assert.Contains ("level_2 image=btn_level\n      star_0 image=star_on\n      star_1 image=star_on\n      star_2 image=star_on\n", levels);
		Assert.Contains ("level_3 image=btn_level\n      star_0 image=star_off\n", levels);
	}
}
