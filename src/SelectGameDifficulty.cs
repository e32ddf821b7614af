/*
 * Button handler that writes its preset difficulty into GameData, then calls SelectGameDifficulty
 * on the parent LevelSelection.
 */
using UnityEngine;

public class SelectGameDifficulty : MonoBehaviour
{
    public Difficulty gameDifficulty;

    LevelSelection levelSelection;

    void Awake()
    {
        levelSelection = GetComponentInParent<LevelSelection>();
    }

    public void Select()
    {
        GameData.Instance.gameDifficulty = gameDifficulty;

        levelSelection.SelectGameDifficulty();
    }
}
