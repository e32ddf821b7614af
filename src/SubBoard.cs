/*
 * One sub-board of the grid. It gathers its child BoardElements once in Awake, fills them from
 * value arrays, and answers rows, columns and a no-duplicates check. Row and column sizes come
 * from GameData's subBoardDimensions.
 */
using UnityEngine;
using System.Collections.Generic;

public class SubBoard : MonoBehaviour
{
    BoardElement[] elements;

    void Awake()
    {
        elements = GetComponentsInChildren<BoardElement>();
    }

    public void SetElements(Sprite[] sprites, int[] values)
    {
        for (int i = 0; i < elements.Length; i++)
        {
            // A value of 3 shows sprites[2], and a value of 0 or less clears the sprite. The
            // values array must be at least as long as elements.
            elements[i].SetElement(values[i] > 0 ? sprites[values[i] - 1] : null, values[i]);
        }
    }

    public bool AllElementsDifferent()
    {
        List<SelectableElements> elementList = new List<SelectableElements>();

        for (int i = 0; i < elements.Length; i++)
        {
            if (elementList.Contains(elements[i].BoardElementType))
            {
                return false;
            }
            elementList.Add(elements[i].BoardElementType);
        }

        return true;
    }

    public List<SelectableElements> GetRow(int row)
    {
        List<SelectableElements> result = new List<SelectableElements>();

        // Row numbers wrap by the y size: with y of 3, row 4 gives rest 1 and picks elements 1, 4
        // and 7.
        int rest = row % (int)GameData.Instance.subBoardDimensions.y;

        for (int i = 0; i < elements.Length; i++)
        {
            if (i % (int)GameData.Instance.subBoardDimensions.y == rest)
            {
                result.Add(elements[i].BoardElementType);
            }
        }

        return result;
    }

    public List<SelectableElements> GetColumn(int column)
    {
        List<SelectableElements> result = new List<SelectableElements>();

        // Elements are laid out in runs of y per column: with x and y of 3, column 5 starts at 6
        // and takes elements 6, 7 and 8.
        int firstColumn = (column % (int)GameData.Instance.subBoardDimensions.x) * (int)GameData.Instance.subBoardDimensions.y;

        for (int i = firstColumn; i < firstColumn + (int)GameData.Instance.subBoardDimensions.y; i++)
        {
            result.Add(elements[i].BoardElementType);
        }

        return result;
    }
}
