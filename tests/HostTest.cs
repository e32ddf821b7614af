using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process, as Unity is.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the host anew, with no saved data, and types its commands.</summary>
public abstract class HostTest : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	[ModuleInitializer]
	internal static void UseTemporaryPrefs ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json"));
	}

	protected HostTest ()
	{
		Console.SetOut (output);
		AEDatabase.ClearDatabase ();
		GameData.Instance.returnFromGame = false;
		Program.Start ();
	}

	public void Dispose () { Console.SetOut (console); }

	/// <summary>What was printed since the last Run, the commands' lines last.</summary>
	protected string Run (params string [] commands)
	{
		foreach (string command in commands)
			Program.Command (command);
		string printed = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return printed;
	}

	protected static T Find<T> () where T : Component { return GameObject.FindObjectOfType<T> (); }

	/// <summary>From LevelSelection to the game, its fade-in waited out.</summary>
	protected void Play (string mode, string difficulty, int level)
	{
		Run ("load LevelSelection", "click " + mode + " SelectGameMode.Select", "click " + difficulty + " SelectGameDifficulty.Select",
			"click level_" + level + " SelectLevel.Select", "click level_" + level + " SelectLevel.Select", "wait 1");
	}

	/// <summary>The board's cells by row and column: 0 when empty, else the symbol's number plus one.</summary>
	protected static int [,] Cells ()
	{
		int n = (int)GameData.Instance.boardDimensions.x;
		var grid = new int [n, n];
		foreach (BoardElement cell in Find<Board> ().GetComponentsInChildren<BoardElement> ()) {
			string [] at = cell.gameObject.name.Split ('_');
			grid [int.Parse (at [1]), int.Parse (at [2])] = cell.IsEmpty ? 0 : (int)cell.BoardElementType + 1;
		}
		return grid;
	}

	/// <summary>No v in the row, the column or the block (3 wide, n / 3 high) of that cell.</summary>
	protected static bool Fits (int [,] grid, int row, int col, int v)
	{
		int n = grid.GetLength (0), height = n / 3;
		return Enumerable.Range (0, n).All (i => grid [row, i] != v && grid [i, col] != v && grid [row / height * height + i / 3, col / 3 * 3 + i % 3] != v);
	}

	protected static bool Solve (int [,] grid)
	{
		int n = grid.GetLength (0);
		for (int cell = 0; cell < n * n; cell++) {
			int row = cell / n, col = cell % n;
			if (grid [row, col] != 0)
				continue;
			for (int v = 1; v <= n; v++)
				if (Fits (grid, row, col, v)) {
					grid [row, col] = v;
					if (Solve (grid))
						return true;
				}
			grid [row, col] = 0;
			return false;
		}
		return true;
	}

	/// <summary>Taps each empty cell and picks the symbol that symbol(row, col) names (0 to 8).</summary>
	protected string Fill (int [,] before, Func<int, int, int> symbol)
	{
		var output = new StringBuilder ();
		for (int row = 0; row < before.GetLength (0); row++)
			for (int col = 0; col < before.GetLength (1); col++)
				if (before [row, col] == 0)
					output.Append (Run ("click cell_" + row + "_" + col + " BoardElement.Select", "click element_" + symbol (row, col) + " SelectableElement.SelectElement"));
		return output.ToString ();
	}
}
