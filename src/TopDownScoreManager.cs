/*
 * Keeps two score tracks. The first is a running Score that Increase, Decrease and Reset change
 * and announce through events. The second is a pair of per-level MCQ and obstacle scores that
 * UpdateLevelScores adds to and ResetLevelScore clears, optionally adding them to the running
 * totals first. Obstacle changes are also sorted into right or wrong hurdle counts and hurdle sums
 * for levels 1 to 3, using a private level counter that only ResetLevelScore advances. Instance is
 * set in Awake so other scripts reach the manager statically.
 */
using UnityEngine;
using System;

public class TopDownScoreManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake to the most recently awakened instance.
    /// </summary>
    public static TopDownScoreManager Instance;
    /// <summary>
    /// Raised with the new running Score after each Increase, Decrease or Reset.
    /// </summary>
    public event Action<int> OnScoreUpdate;
    /// <summary>
    /// Raised with the change as text, e.g. Increase(10) sends "+10" and Decrease(50) sends "-50";
    /// Reset does not raise it.
    /// </summary>
    public event Action<string> OnScoreValUpdate;

    public int Score;
    public int McqScore;
    public int ObstacleScore;

	public int McqTotal;
    public int ObstacleTotal;

	public int RightHurdleCount1;
    public int RightHurdleCount2;
    public int RightHurdleCount3;
    public int WrongHurdleCount1;
    public int WrongHurdleCount2;
    public int WrongHurdleCount3;
    public int HurdleScore1;
    public int HurdleScore2;
    public int HurdleScore3;

    public int FinalTotal
    {
        get
        {
            return McqTotal + ObstacleTotal;
        }
    }
    public int TotalScore
    {
        get
        {
            return McqScore + ObstacleScore;
        }
    }

    /// <summary>
    /// Chooses which hurdle bin UpdateLevelScores writes to; it starts at 1, and once it passes 3
    /// obstacle changes still reach ObstacleScore but no per-level bin.
    /// </summary>
    int currentLevel = 1;

    #region FunctionDefination
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// With AddToTotal false the level's scores are dropped instead of banked, yet currentLevel
    /// still advances in both cases.
    /// </summary>
    public void ResetLevelScore(bool AddToTotal = true)
    {
        if (AddToTotal)
        {
            McqTotal += McqScore;
            ObstacleTotal += ObstacleScore;
        }
		McqScore = 0;
		ObstacleScore = 0;

        currentLevel++;
    }
    public void UpdateLevelScores(int mcq, int obst)
    {
        McqScore += mcq;
        ObstacleScore += obst;

        // A zero obstacle change, as in an MCQ-only update, touches no hurdle bin; e.g. at level
        // 2, UpdateLevelScores(0, -50) adds 1 to WrongHurdleCount2 and takes 50 off HurdleScore2.
        if (obst > 0)
        {
            if (currentLevel == 1)
            {
                RightHurdleCount1++;
                HurdleScore1 += obst;
            }
            else if (currentLevel == 2)
            {
                RightHurdleCount2++;
                HurdleScore2 += obst;
            }
            else if (currentLevel == 3)
            {
                RightHurdleCount3++;
                HurdleScore3 += obst;
            }
        }
        else if (obst < 0)
        {
            if (currentLevel == 1)
            {
                WrongHurdleCount1++;
                HurdleScore1 += obst;
            }
            else if (currentLevel == 2)
            {
                WrongHurdleCount2++;
                HurdleScore2 += obst;
            }
            else if (currentLevel == 3)
            {
                WrongHurdleCount3++;
                HurdleScore3 += obst;
            }
        }
    }
    public void Increase(int val)
    {
        Score += val;
        if (OnScoreUpdate != null)
        {
            OnScoreUpdate(Score);
        }
        if (OnScoreValUpdate != null)
        {
            OnScoreValUpdate("+" + val);
        }
    }

    public void Decrease(int val)
    {
        Score -= val;
        if (OnScoreUpdate != null)
        {
            OnScoreUpdate(Score);
        }
        if (OnScoreValUpdate != null)
        {
            OnScoreValUpdate("-" + val);
        }
    }

    /// <summary>
    /// Clears only the running Score; level scores, totals and hurdle bins keep their values.
    /// </summary>
    public void Reset()
    {
        Score = 0;

        if (OnScoreUpdate != null)
        {
            OnScoreUpdate(Score);
        }
    }
    #endregion
}
