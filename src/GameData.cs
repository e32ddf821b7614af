using UnityEngine;

/// <summary>
/// What the player chose and the rules that follow from it. One instance lives across scene loads.
/// </summary>
public class GameData
{
    // Levels of each theme and board size; the level panel shows this many.
    public const int levelCount = 12;

    static GameData _Instance;

    public static GameData Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new GameData();
            }

            return _Instance;
        }
    }

    public GameMode gameMode;
    public BoardSize boardSize;
    public Difficulty gameDifficulty;
    public GameType gameType;
    public int currentLevel;

    // Set by EndWindow.BackToLevels, so that LevelSelection opens the level panel.
    public bool returnFromGame;
    public bool backFromGame;

    public Vector2 boardDimensions;
    public Vector2 subBoardDimensions;

    public void StartGame()
    {
        returnFromGame = false;
        backFromGame = false;
    }

    /// <summary>
    /// A small board is 6x6 with sub-boards 3 wide and 2 high, a big one 9x9 with 3x3.
    /// </summary>
    public void SetBoardDimensions()
    {
        if (boardSize == BoardSize.small)
        {
            boardDimensions = new Vector2(6, 6);
            subBoardDimensions = new Vector2(3, 2);
        }
        else
        {
            boardDimensions = new Vector2(9, 9);
            subBoardDimensions = new Vector2(3, 3);
        }
    }

    /// <summary>
    /// A third of the cells on very easy, two thirds on hard, e.g. 27 to 54 of 81.
    /// </summary>
    public int EmptySpacesInBoard()
    {
        return (int)(boardDimensions.x * boardDimensions.y) * (3 + (int)gameDifficulty) / 9;
    }

    /// <summary>
    /// Positive, and different for each theme, board size and level, e.g. 1 for the first small aztec level.
    /// </summary>
    public int GetSeed()
    {
        return ((int)gameType * 2 + (int)boardSize) * 100 + currentLevel + 1;
    }

    /// <summary>
    /// Seconds of a level: 120 on a small board and 300 on a big one on very easy, half that more
    /// for each harder difficulty.
    /// </summary>
    public float LevelTime()
    {
        return (boardSize == BoardSize.big ? 300 : 120) * (2 + (int)gameDifficulty) / 2f;
    }

    AEDatabase._PrefixVar<int> Stars(GameType type, BoardSize size)
    {
        return AEDatabase._PrefixVarInt("lvl_" + type + "_" + size + "_");
    }

    public int GetStars(int level)
    {
        return Stars(gameType, boardSize)[level.ToString()];
    }

    public void SetStars(int stars)
    {
        Stars(gameType, boardSize)[currentLevel.ToString()] = stars;
    }

    public int TotalStars()
    {
        int total = 0;
        foreach (GameType type in System.Enum.GetValues(typeof(GameType)))
        {
            foreach (BoardSize size in System.Enum.GetValues(typeof(BoardSize)))
            {
                for (int level = 0; level < levelCount; level++)
                {
                    total += Stars(type, size)[level.ToString()];
                }
            }
        }

        return total;
    }

    public bool EasyChinaCompleted()
    {
        return Completed(GameType.china, BoardSize.small);
    }

    public bool AztecSmallCompleted()
    {
        return Completed(GameType.aztec, BoardSize.small);
    }

    // Every level of the theme and size has at least one star.
    bool Completed(GameType type, BoardSize size)
    {
        for (int level = 0; level < levelCount; level++)
        {
            if (Stars(type, size)[level.ToString()] == 0)
            {
                return false;
            }
        }

        return true;
    }

    public bool EasterEggLevel()
    {
        return gameType == GameType.egypt && currentLevel == 2;
    }

    public void SaveData()
    {
        PlayerPrefs.Save();
    }
}
