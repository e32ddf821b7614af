using UnityEngine;

public class Levels : MonoBehaviour
{
    SelectLevel[] levels;

    void Awake()
    {
        levels = GetComponentsInChildren<SelectLevel>();
    }

    /// <summary>
    /// Only one level is armed at a time: every other button goes back to its first tap.
    /// </summary>
    public void SelectLevel(SelectLevel level)
    {
        foreach (SelectLevel other in levels)
        {
            if (other != level)
            {
                other.ResetLevelSelector();
            }
        }
    }
}
