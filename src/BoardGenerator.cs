using UnityEngine;
using System;

/// <summary>
/// Board and hole layout depend only on the GameData seed, because the shuffle and the hole picks
/// each use new System.Random(seed).
/// </summary>
public class BoardGenerator : MonoBehaviour {
    private Vector2 boardDimensions;  // Width, length

    private Vector2 subBoardDimensions;
    private int seed;

    // Create new random game board
    public int[,] BoardValues(Vector2 boardDim, Vector2 subBoardDim) {
        seed = GameData.Instance.GetSeed();

        boardDimensions = boardDim;
        subBoardDimensions = subBoardDim;

        return NextBoard();
    }

    // Generate a new game board
    private int[,] NextBoard() {
        int[,] array = new int[(int) boardDimensions.x, (int) boardDimensions.y];

        NextCell(0, 0, array);

        // ADD PERMUTATIONS
        // Apply the permutations as many times as the first digit of the seed
        for (int i = 0; i < Functions.FirstDigitOfInt(seed); i++) {
            DownIsTheNewUp(array);
            LeftIsTheNewRight(array);
            SwapFirstAndThirdRow(array);
        }

        // Randomly remove numbers from the board
        MakeHoles(array);

        return array;
    }

    // Permutation: Swap first and third row
    private void SwapFirstAndThirdRow(int[,] array) {

        // Get first and third row
        for (int i = 0; i < boardDimensions.y; i++) {
            int firstRow = array [0, i];
            array [0, i] = array [2, i];
            array [2, i] = firstRow;
        }
    }

    private void DownIsTheNewUp(int[,] array) {
        int[,] tmpArray = new int[(int)boardDimensions.x, (int)boardDimensions.y];

        for (int i = 0; i < boardDimensions.x; i++) {
            for (int j = 0; j < boardDimensions.y; j++) {
                tmpArray [i, j] = array [i, (int)boardDimensions.y - 1 - j];
            }
        }

        // Copying back keeps the caller's array reference; the temp array keeps reads from seeing
        // values already overwritten.
        Array.Copy(tmpArray, array, tmpArray.Length);
    }

    private void LeftIsTheNewRight(int[,] array) {
        int[,] tmpArray = new int[(int)boardDimensions.x, (int)boardDimensions.y];

        for (int i = 0; i < boardDimensions.x; i++) {
            for (int j = 0; j < boardDimensions.y; j++) {
                tmpArray [i, j] = array [(int)boardDimensions.x - 1 - i, j];
            }
        }

        Array.Copy(tmpArray, array, tmpArray.Length);
    }

    // Recursive tactic to determine all possible combinations of
    // the number line
    // Only for when you need to randomize the Generate Valid Board
    private bool NextCell(int x, int y, int[,] array) {
        int cx = x;
        int cy = y;

        // initialize the numbers for the grid
        Int32[] numbers = new Int32[(int)boardDimensions.y];
        for (int i = 0; i < boardDimensions.y; i++) {
            numbers[i] = i + 1;
        }

        // Shuffle
        System.Random r = new System.Random(seed);
        Int32 temp = 0;
        Int32 rand = 0;
        for(int p = numbers.Length - 1; p > 0; p--) {
            rand = r.Next(p);
            temp = numbers[rand];
            numbers[rand] = numbers[p];
            numbers[p] = temp;
        }

        for (int i = 0; i < numbers.Length; i++) {
            
            if (LegalMove(x, y, numbers[i], array)) {

                // If legal then assign it to the array
                array [x, y] = numbers[i];

                // If last cell, go to the first cel of the next row
                if (x == boardDimensions.y - 1) {
                    if (y == boardDimensions.y - 1) {
                        return true;
                    } else {
                        cx = 0;
                        cy = y + 1;
                    }
                } else {
                    cx = x + 1;
                }

                if (NextCell(cx, cy, array)) {
                    return true;
                }
            }
        }

        // if out of iterations, traverse back and set previous cell
        // as 0
        array [x, y] = 0;
        return false;
    }

    // Check enter numer for validity
    private bool LegalMove(int x, int y, int current, int[,] array) {

        // Check row legal
        for (int i = 0; i < (int)boardDimensions.x; i++) {
            if (current == array[x, i]) {
                return false;
            }
        }
            
        // Check column legal
        for (int i = 0; i < (int)boardDimensions.y; i++) {
            if (current == array[i, y]) {
                return false;
            }
        }

        // Check if it's in the sub-boards
        int startY = (y / (int)subBoardDimensions.x) * (int)subBoardDimensions.x;
        int startX = (x / (int)subBoardDimensions.y) * (int)subBoardDimensions.y;

        // Check assets within the sub-board
        for (int i = startX; i < startX + (int)subBoardDimensions.y; i++) {
            for (int j = startY; j < startY + (int)subBoardDimensions.x; j++) {
                if (current == array[i, j])
                    return false;
            }
        }

            return true;
    }

    // Remove spaces from the game
    private void MakeHoles(int[,] array) {
        int holes = GameData.Instance.EmptySpacesInBoard();
        // Doubles so p divides in floating point. p is remaining holes over remaining cells: with
        // 81 cells and 30 holes the first p is 30/81, about 0.37. When holes left equal cells
        // left, p is 1, so no requested hole is skipped if holes do not exceed the cell count.
        double numbersLeft = (int)boardDimensions.y * (int) boardDimensions.x;

        double holesLeft = holes;

        System.Random r = new System.Random(seed);

        for (int i = 0; i < boardDimensions.y; i++) {
            for (int j = 0; j < boardDimensions.x; j++) {
                // Save probability as "p"
                double p = holesLeft / numbersLeft;

                // Asign p to the value
                if (r.NextDouble() <= p) {
                    array[i, j] = 0;
                    holesLeft--;
                }

                numbersLeft--;
            }
        }

    }
}
