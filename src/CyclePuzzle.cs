/*
 * Puzzle panel that shuffles its pieces on Awake and counts completed pieces. When the counter
 * reaches zero it raises PuzzleGameCompleted and hides itself.
 */
using UnityEngine;
using System;

public class CyclePuzzle : MonoBehaviour {

    public static CyclePuzzle Instance;

    public event Action PuzzleGameCompleted;
    public RectTransform[] pickableArray;

    /// <summary>
    /// Starts at 9 regardless of the length of pickableArray; each somePuzzleCompleted call
    /// subtracts one.
    /// </summary>
    private int totalPuzzleKeysRemaining = 9;

    void randomizePickables()
    {
        // Each piece trades positions with a randomly chosen piece, which may be itself.
        foreach (RectTransform pickable in pickableArray)
        {
            // swap random
            Vector3 initialPos = pickable.position;
            RectTransform other = pickableArray[UnityEngine.Random.Range(0,pickableArray.Length)];
            pickable.position = other.position;

            other.position = initialPos;
        }
    }

    void Awake()
    {
        Instance = this;
        randomizePickables();
    }

    public void somePuzzleCompleted()
    {
        totalPuzzleKeysRemaining--;
        if (totalPuzzleKeysRemaining == 0)
        {
            if (PuzzleGameCompleted != null) PuzzleGameCompleted();
            this.gameObject.SetActive(false);
        }
    }

    public void btn()
    {
        
    }
}
