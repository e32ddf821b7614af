using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class Board : MonoBehaviour
{
    public Transform selection_mark;
    public Sprite[] red_elements;
    public Sprite[] white_elements;

    BoardElement selected_element;
    BoardElement[] elements;
    SubBoard[] subBoards;
    BoardGenerator generator;
    Game game;

    private void Awake()
    {
        generator = GetComponent<BoardGenerator>();
        // GetComponentsInChildren returns children in hierarchy order. Sub-board i must therefore
        // sit at the i-th position under the board, because SetElements and the checks use that
        // index.
        elements = GetComponentsInChildren<BoardElement>();
        subBoards = GetComponentsInChildren<SubBoard>();
    }

    private void Start()
    {
        game = GetComponentInParent<Game>();
    }

    public void ResetBoard()
    {
        selection_mark.gameObject.SetActive(false);
        GameData.Instance.SetBoardDimensions();

        //get a random matrix for our sudoku
        int[,] board = generator.BoardValues(GameData.Instance.boardDimensions, GameData.Instance.subBoardDimensions);
        SetElements(board);     
    }

    void SetElements(int[,] board)
    {
        //fill in the sub boards with the right elements
        for(int i = 0; i < subBoards.Length; i++)
        {
            //the the starting row and column in the generated board
            int startCol = (i % (int)GameData.Instance.subBoardDimensions.y) * (int)GameData.Instance.subBoardDimensions.x;
            // This assumes the number of sub-boards per board row equals subBoardDimensions.y.
            // With 3x2 sub-boards on a 6x6 board, i = 3 gives startCol 3 and startRow 2.
            int startRow = (i / (int)GameData.Instance.subBoardDimensions.y) * (int)GameData.Instance.subBoardDimensions.y;
          
            int endCol = startCol + (int)GameData.Instance.subBoardDimensions.x;
            int endRow = startRow + (int)GameData.Instance.subBoardDimensions.y;

            int[] startingElements = new int[(int)(GameData.Instance.subBoardDimensions.x * GameData.Instance.subBoardDimensions.y)];
            int index = 0;
            // Values are copied column by column, so startingElements is column-major within the
            // sub-board. A 3x2 sub-board gets (r0,c0), (r1,c0), (r0,c1) and so on.
            for (int col = startCol; col < endCol; col++)
            {
                for(int row = startRow; row < endRow; row++)
                {
                    startingElements[index] = board[row, col];
                    index++;
                }
            }

            subBoards[i].SetElements(white_elements, startingElements);
        }
    }

    public void SelectElement(BoardElement element)
    {
        selected_element = element;
        if (!selection_mark.gameObject.activeSelf)
        {
            selection_mark.gameObject.SetActive(true);
        }

        selection_mark.position = element.transform.position;

        game.ShowSelectableElements();
    }

    public void SetSelectedElement(int index)
    {
        // index is used as the SelectableElements value and as the red_elements index, so the two
        // lists must line up. SelectElement must have run first to set selected_element.
        selected_element.SetSelectedElement(index, red_elements[index]);
    }

    public void CheckBoard()
    {
        if (IsBoardFull())
        {
            // The achievement is checked before the repeat checks, so it can unlock on a full
            // board that still has repeats.
            if(GameData.Instance.EasterEggLevel() && RamzesLooking())
            {
                Debug.Log("ramzes looking");
                Functions.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
            }

            // The checks short-circuit, so later checks are skipped once one fails.
            if(CheckSubBoard() && CheckColumns() && CheckRows())
            {
                game.ShowEndWindow();
            }
        }
    }

    //check if each subboard contains unique elements
    bool CheckSubBoard()
    {
        for(int i = 0; i < subBoards.Length; i++)
        {
            if(!subBoards[i].AllElementsDifferent())
            {
                return false;
            }
        }

        return true;
    }

    //check if each column of the big board contains unique elements
    bool CheckColumns()
    {
        //iterate through all the columns in the big board
        for(int j = 0; j < GameData.Instance.boardDimensions.x; j++)
        {
            List<SelectableElements> column = new List<SelectableElements>();
            
            //if the board is small
            if(GameData.Instance.boardSize == BoardSize.small)
            {
                
                //small boards are two sub-boards wide, so we alternate between the left and right sub-boards
                for(int i = 0; i < subBoards.Length; i++)
                {
                    if(j < GameData.Instance.subBoardDimensions.x && i % 2 == 0)
                    {
                        column.AddRange(subBoards[i].GetColumn(j));
                    }
                    else if (j >= GameData.Instance.subBoardDimensions.x && i % 2 == 1)
                    {
                        column.AddRange(subBoards[i].GetColumn(j));
                    }
                }
            }
            
            //if the dimensions are big
            else if(GameData.Instance.boardSize == BoardSize.big)
            {
                // With 3-wide sub-boards on a 9x9 board, column j = 4 gives startingElement 1.
                // Column 4 is then collected from sub-boards 1, 4 and 7.
                int startingElement = j / (int)GameData.Instance.subBoardDimensions.x; //which sub-board element is the index's part of
                
                for(int i = 0; i < GameData.Instance.boardDimensions.x; i++)
                {
                    if (i % (int)GameData.Instance.subBoardDimensions.x == startingElement)
                    {
                        column.AddRange(subBoards[i].GetColumn(j));
                    }
                }
            }

            //use Linq to group the collected column elements and check whether any element is repeated
            if (column.GroupBy(x => x).Any(g => g.Count() > 1))
            {
                return false;
            }
        }

        return true;
    }

    //this is the same algorithm as for 'CheckColumns()' but here we check it for the rows
    bool CheckRows()
    {
        for(int j = 0; j < GameData.Instance.boardDimensions.y; j++)
        {
            List<SelectableElements> row = new List<SelectableElements>();
            int start = 0;
            if(GameData.Instance.boardSize == BoardSize.small)
            {
                // Small-board rows come in pairs that share sub-boards: rows 2 and 3 both start at
                // sub-board 2.
                start = j % 2 == 0 ? j : j - 1;
            }
            else if(GameData.Instance.boardSize == BoardSize.big)
            {
                // With 3-high sub-boards, row j = 5 gives start 3, so the row is read from
                // sub-boards 3, 4 and 5.
                start = (int)(j / GameData.Instance.subBoardDimensions.y) * (int)GameData.Instance.subBoardDimensions.y;
            }

            for(int i = start; i < start + GameData.Instance.subBoardDimensions.y; i++)
            {
                row.AddRange(subBoards[i].GetRow(j));
            }

            if (row.GroupBy(x => x).Any(g => g.Count() > 1))
            {
                return false;
            }
        }

        return true;
    }

    bool IsBoardFull()
    {
        // If there are no elements, the board counts as full.
        bool filled = true;
        for(int i = 0; i < elements.Length; i++)
        {
            if(elements[i].IsEmpty)
            {
                filled = false;
                break;
            }
        }

        return filled;
    }

    bool RamzesLooking()
    {
        // Every cell must pass for the achievement. Prefilled cells always pass, see RamzesEye.
        bool looking = true;
        for(int i = 0; i < elements.Length; i++)
        {
            if(!elements[i].RamzesEye)
            {
                looking = false;
                break;
            }
        }

        return looking; 
    }
}
