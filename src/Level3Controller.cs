/*
 * Runs level 3 as a chain of screens and a timed ride. Start shows the splash and sets the timer
 * to 120. The continue handlers then lead to the rule screen, a four-second cycle tutorial and a
 * ride popup, and OnStartButtonClicked starts the timer and the cycle. Each speed check or rule
 * popup stops the cycle, and the matching continue handler restarts it at normal speed. Answers
 * and police stops change the game-2 score, and the well-done button loads the FinalCar scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Cycle and car game: the cycle rides past speed checks and rule popups; scores go to game 2.
/// </summary>
public class Level3Controller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; PlayerButtonController drives Car through it when no
    /// FinalCarLevelController.Instance exists.
    /// </summary>
    public static Level3Controller Instance;
    public PlayerCarController Car;
    public int bonus = 100;
    int timePenalty = 10;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        UIHandler.Instance.ShowSplashScreen();
        HUD.Instance.setTimer(120);
        // Keeps the cycle still until OnStartButtonClicked gives it normal speed.
        Car.StopMoving();
    }

    public void OnSplashContinue()
    {
        UIHandler.Instance.gotoCycleRuleScreen();
    }

    public void OnRuleScreenSuccess()
    {
        StartCoroutine(CycleTutorialFlow());
    }

    IEnumerator CycleTutorialFlow()
    {
        UIHandler.Instance.ShowCycleTutorial(true);
        yield return new WaitForSeconds(4);
        UIHandler.Instance.ShowCycleTutorial(false);
        UIHandler.Instance.showPopup_haveASafeBikeRide();
    }

    public void OnStartButtonClicked()
    {
        HUD.Instance.startTimer(120);
        UIHandler.Instance.ShowCarControlButton(true);
        Car.startAnimation();
        Car.StartMoving();
    }

    public void FastSpeedAtIntersection()
    {
        CheckSpeed(Rules.SlowDownOnIntersaction);
    }

    public void FastSpeedAtZebraCrossing()
    {
        CheckSpeed(Rules.SlowDownOnZebraCrossing);
    }

    // Only a cycle slowed by the brake passes the check.
    void CheckSpeed(Rules rule)
    {
        // With the default speeds, riding at normal speed 5 is over slowSpeed 2 and fails. Braking
        // drops the speed to min(5, 2) = 2, which passes, and a passing check does nothing.
        if (Car.IsMovingFast)
        {
            Car.StopMoving();
            UIHandler.Instance.ShowPopup(rule);
        }
    }

    public void OnSlowDownContinue()
    {
        RideOn();
    }

    public void OnKeepLeftContinue()
    {
        RideOn();
    }

    public void OnKeepDistanceContinue()
    {
        RideOn();
    }

    // Unlocks the popups that UIHandler.ShowPopup locked, and the cycle rides on.
    void RideOn()
    {
        UIHandler.Instance.PopupShown = false;
        Car.StartMoving();
    }

    public void ApplyPenalty()
    {
        ScoreManager.Instance.reduceScore_game2(timePenalty);
    }

    public void OnPhoneResponse(bool accepted)
    {
        if (accepted)
        {
            Car.StopMoving();
            // No bonus here: OnCaughtByPoliceContinue later deducts timePenalty (10) and restarts
            // the ride.
            UIHandler.Instance.showPopup_CaughtByPolice(Rules.TalkingOnPhone);
        }
        else
        {
            ScoreManager.Instance.addScore_game2(bonus);
            RideOn();
        }
    }

    public void OnLoudMusicResponse(bool low)
    {
        if (low)
        {
            ScoreManager.Instance.addScore_game2(bonus);
            RideOn();
        }
        else
        {
            Car.StopMoving();
            UIHandler.Instance.showPopup_CaughtByPolice(Rules.LoudMusic);
        }
    }

    public void OnCaughtByPoliceContinue(Rules rule)
    {
        ApplyPenalty();
        RideOn();
    }

    public void OnLevelComplete()
    {
        Car.StopMoving();
        UIHandler.Instance.ShowCarControlButton(false);
        HUD.Instance.stopTimer();
        UIHandler.Instance.showPopup_wellDone();
    }

    public void OnWellDoneNextClicked()
    {
        SceneManager.LoadScene("FinalCar");
    }
}
