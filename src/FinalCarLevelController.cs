/*
 * Runs a driving level in which the car must follow a fixed sequence of road rules. Start builds
 * the sequence, shows the splash screen and holds the car still. UI callbacks then walk the player
 * through the rule screen, a 5-second tutorial and the seat-belt step. Each later rule opens a
 * window with ShowCurrentRulePopup. CheckCurrentRule then judges the player's speed or braking,
 * advances through OnRuleSuccess, or stops the car. OnRuleFailed moves the car back to the
 * position saved for the current rule and takes off points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class FinalCarLevelController : MonoBehaviour {
    public PlayerCarController Car;
    public List<Rules> RuleList = new List<Rules>();
    /// <summary>
    /// Recomputed on every read by searching RuleList, so the order set in AssignRuleList decides
    /// each rule's index.
    /// </summary>
    int currentRuleIndex { get { return RuleList.IndexOf(currentRule); } }
    /// <summary>
    /// Starts on the first entry that AssignRuleList adds, so currentRuleIndex begins at 0.
    /// </summary>
    Rules currentRule = Rules.WearSeatBelt;
    int timePenalty = 10;
    public int bonus = 100;
    /// <summary>
    /// Point that ResetCar returns the car to after a failure; ShowCurrentRulePopup and StartRule
    /// overwrite it.
    /// </summary>
    float zPosForCurrentRule;
    public static FinalCarLevelController Instance;
    /// <summary>
    /// Set when the brake is pressed during the signal rule; OnNormalSpeed reads it to report the
    /// rule as followed.
    /// </summary>
    bool IsBakingOnSignal;
    public bool RuleSuccess;
    /// <summary>
    /// True only between ShowCurrentRulePopup and CheckCurrentRule; OnBrake ignores presses outside
    /// that window.
    /// </summary>
    bool isRuleActive;
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        AssignRuleList();
        UIHandler.Instance.ShowSplashScreen();
        // Until the first rule sets its own, a failure resets the car to where it started.
        zPosForCurrentRule = Car.currentPosition.z;

        //Disable buttons
        HUD.Instance.deactivateGamepad();

        // The car stays still until OnSeatBeltOnContinue starts it.
        Car.StopMoving();
    }

    public void OnSplashContinue()
    {
        ShowRuleScreen();
    }

    void ShowRuleScreen()
    {
        UIHandler.Instance.showCarGameRuleScreen();
    }

    public void OnRuleScreenSuccess()
    {
        StartCoroutine(showTutorial());
    }

    IEnumerator showTutorial()
    {
        UIHandler.Instance.ShowFinalCarTutorial(true);
        yield return new WaitForSeconds(5);
        UIHandler.Instance.ShowFinalCarTutorial(false);
        UIHandler.Instance.showPopup_carGame_reachOfficeIn5Min();
        // The drive is timed at 120 seconds.
        HUD.Instance.startTimer(120);
    }

    public void OnSeatBeltOnContinue()
    {
        // Index 1 is SchoolAhead; the seat-belt rule at index 0 is settled by this popup and not
        // by CheckCurrentRule.
        currentRule = RuleList[1];
        StartCoroutine(StartRule());
        Car.StartMoving();
        UIHandler.Instance.ShowCarControlButton(true);
        ScoreManager.Instance.addScore_game3(bonus);
    }

    public void ShowCurrentRulePopup()
    {
        RuleSuccess = false;
        isRuleActive = true;

        UIHandler.Instance.showCarGamePopup(currentRule);
        // The reset point is 10 units behind the car, e.g. a car at z = 250 resets to 240 if the
        // rule fails.
        zPosForCurrentRule = Car.currentPosition.z - 10;
       
        Debug.Log("===ShowCurrentRulePopup ==== CURRENT RULE " + currentRule + " pos " + zPosForCurrentRule);

        // Only the signal rule schedules its own check here, 3 seconds after the popup appears.
        if (currentRule == Rules.KnowYourSignal)
            Invoke("CheckCurrentRule", 3f);
       
    }

    public void CheckCurrentRule()
    {
        isRuleActive = false;
        // Phone and music rules are judged only by RuleSuccess, with no speed test; the return
        // skips the shared success check below.
        if (currentRule == Rules.LoudMusic || currentRule == Rules.TalkingOnPhone)
        {
            if (RuleSuccess)
            {
                OnRuleSuccess();
            }
            else
            {
                CarGamePopups.Instance.failedToFollowRule();
                Car.StopMoving();
            }
            return;
        }
        else if (currentRule == Rules.KnowYourSignal)
        {
            // The signal rule needs the car stopped at check time; if it is, OnNormalSpeed
            // restarts it and may report the rule followed.
            if(Car.IsMoving)
            {
                CarGamePopups.Instance.failedToFollowRule();
                Car.StopMoving();
                return;
            }
            else
            {
                OnNormalSpeed();
            }
        }
        else
        {
            // Other rules fail only when the car is going fast; otherwise the car goes back to
            // normal speed.
            if(Car.IsMovingFast)
            {
                CarGamePopups.Instance.failedToFollowRule();
                Car.StopMoving();
                return;
            }
            else
            {
                OnNormalSpeed();
            }
        }

        // A passed speed test alone does not advance the sequence; RuleSuccess must also be true.
        if(RuleSuccess)
        {
            OnRuleSuccess();
        }
    }

    IEnumerator StartRule()
    {
        // The first rule has no car animation or reset point.
        if (currentRule == RuleList[0])     
            yield break;

        Car.startAnimation();

        zPosForCurrentRule = Car.currentPosition.z;
        
    }

    void AssignRuleList()
    {
        // Clear drops any entries set in the Inspector, so only this order is used.
        RuleList.Clear();
        RuleList.Add(Rules.WearSeatBelt);
        RuleList.Add(Rules.SchoolAhead);
        RuleList.Add(Rules.KnowYourSignal);
        RuleList.Add(Rules.SlowDownOnIntersaction);
        RuleList.Add(Rules.ZebraCrossing);
        RuleList.Add(Rules.TalkingOnPhone);
        RuleList.Add(Rules.LoudMusic);
    }

    public void OnRuleSuccess()
    {

        if (currentRuleIndex == 0)
        {
            Car.StartMoving();
        }

        // Each rule followed gives the bonus. Advancing to the next rule only happens before the
        // last rule; after the last one the level ends.
        if (currentRuleIndex < RuleList.Count - 1)
        {
            currentRule = RuleList[currentRuleIndex + 1];
            ScoreManager.Instance.addScore_game3(bonus);
        }
        else
        {
            ScoreManager.Instance.addScore_game3(bonus);
            // After 2 seconds the car stops, the controls hide and the timer stops, which ends the
            // level.
            StartCoroutine(ShowWellDone());
        }
            
    }

    IEnumerator ShowWellDone()
    {
        yield return new WaitForSeconds(2);
        UIHandler.Instance.showPopup_wellDone();
        Car.StopMoving();
        UIHandler.Instance.ShowCarControlButton(false);
        HUD.Instance.stopTimer();
    }


    public void OnRuleFailed()
    {
        RuleSuccess = false;
        // A seat-belt failure brings no reset or penalty.
        if (currentRule == Rules.WearSeatBelt)
            return;

        // Order matters: move the car back first, then restart it at normal speed, then take the
        // 10-point penalty.
        ResetCar();
        OnNormalSpeed();
        ApplyPenalty();
    }

    // Hold back the car to Zposition of current rule
    void ResetCar()
    {
        Car.SetZPosition(zPosForCurrentRule);
        Debug.Log("Reset to pos " + zPosForCurrentRule);
    }

    public void OnBrake()
    {
        if (!isRuleActive)
            return;
        Debug.Log("Braking... " + currentRule);
        if(currentRule == Rules.KnowYourSignal)
        {
            Car.StopMoving();
            IsBakingOnSignal = true;
        }
        else
        {
            Car.SlowDown();
        }
        
        // Indices 1, 3 and 4 (SchoolAhead, SlowDownOnIntersaction, ZebraCrossing) count as
        // followed as soon as the brake is pressed; the signal, phone and music rules do not.
        if (currentRuleIndex > 0 && currentRuleIndex < 5 && currentRule != Rules.KnowYourSignal)
        {
            if (CarGamePopups.Instance != null)
                CarGamePopups.Instance.ruleWasFollowed(true);
            else
                Debug.Log("CarGamePopups is NULL");
        }


    }

    public void OnSpeedUp()
    {
        Car.SpeedUp();
    }

    public void OnNormalSpeed()
    {
        Debug.Log("Normal... ");
        // The signal rule counts as followed when the car moves off after braking on it.
        if(currentRule == Rules.KnowYourSignal && IsBakingOnSignal)
        {
            CarGamePopups.Instance.ruleWasFollowed(true);
        }
        Car.StartMoving();
    }

    public void ApplyPenalty()
    {
        ScoreManager.Instance.reduceScore_game3(timePenalty);
    }

   
}
