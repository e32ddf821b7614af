/*
 * Button handler that stores its preset mode and board size in GameData, both before calling
 * SelectGameMode on the parent LevelSelection.
 */
using UnityEngine;

public class SelectGameMode : MonoBehaviour
{
    LevelSelection levelSelection;

    public GameMode gameMode;
    public BoardSize boardSize;

    void Awake()
    {
        levelSelection = GetComponentInParent<LevelSelection>();
    }

    public void Select()
    {
        GameData.Instance.gameMode = gameMode;
        GameData.Instance.boardSize = boardSize;

        levelSelection.SelectGameMode();
    }
}
