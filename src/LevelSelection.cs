using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public GameObject game_modes, difficulties, levels;

    void Start()
    {
        // Back from a game, the level panel of the last choices opens at once.
        OpenPanel(GameData.Instance.returnFromGame ? levels : game_modes);
    }

    public void SelectGameMode()
    {
        OpenPanel(difficulties);
    }

    /// <summary>
    /// The theme follows the difficulty in the enums' order and is set before the level panel
    /// opens, so that each level button shows the stars of that theme.
    /// </summary>
    public void SelectGameDifficulty()
    {
        GameData.Instance.gameType = (GameType)GameData.Instance.gameDifficulty;

        OpenPanel(levels);
    }

    void OpenPanel(GameObject panel)
    {
        game_modes.SetActive(false);
        difficulties.SetActive(false);
        levels.SetActive(false);

        panel.SetActive(true);
    }
}
