/*
 * Shows one sudoku cell as a UI Image and records which element it holds. Generated cells are set
 * by SetElement; empty cells can be selected, report themselves to the parent Board, and take the
 * player's choice through SetSelectedElement, which triggers a board check.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardElement : MonoBehaviour
{
    Image element_image;
    bool selectable;

    Board board;

    SelectableElements element;

    private void Awake()
    {
        element_image = GetComponent<Image>();
        board = GetComponentInParent<Board>();
    }

    public void SetElement(Sprite elementSprite, int index)
    {
        // Index 0 marks an empty, player-selectable cell, hidden by zero alpha.
        if(index == 0)
        {
            element = SelectableElements.none;
            selectable = true;
            element_image.sprite = null;
            ChangeElementVisibility(false);
        }
        else
        {
            selectable = false;
            element_image.sprite = elementSprite;
            // Generated values are shifted down by one, e.g. index 3 is stored as enum value 2,
            // whereas SetSelectedElement stores its index unshifted.
            element = (SelectableElements)index - 1;
            ChangeElementVisibility(true);
        }
    }
      
    public void Select()
    {
        if(selectable)
        {
            board.SelectElement(this);
            AudioManager.Instance.SelectElement();
        }
    }

    public void SetSelectedElement(int index, Sprite elementSprite)
    {
        element_image.sprite = elementSprite;
        element = (SelectableElements)index;
        ChangeElementVisibility(true);
        board.CheckBoard();
    }

    void ChangeElementVisibility(bool visible)
    {
        Color c = element_image.color;
        c.a = visible ? 1 : 0;
        element_image.color = c;
    }

    //Private element info access
    public bool IsEmpty
    {
        get
        {
            return element == SelectableElements.none;
        }
    }

    public SelectableElements BoardElementType
    {
        get
        {
            return element;
        }
    }

    public bool RamzesEye
    {
        get
        {
            // Generated cells always count; selectable cells count only when holding element_4,
            // and Board needs every cell to count.
            return selectable ? element == SelectableElements.element_4 : true;
        }
    }
}
